/*
 * Holds one address split into three numeric parts, NLap, NUap and NNap, plus bookkeeping fields
 * for its assignment and checkout. The parts convert to and from an 8-byte form through the
 * byte-array constructor and GetBytes. The string properties render them as lowercase hex joined
 * by hyphens.
 */
namespace Tordarix.BluetoothLE
{
    using System;

    public class BluetoothAddress
    {
        public bool Assigned { get; set; }

        public DateTime AssignedDate { get; set; }

        /// <summary>
        /// Only this constructor sets Id and NPrefix to -1 and SerialNumber to empty; the
        /// byte-array constructor leaves them at 0, 0 and null.
        /// </summary>
        public BluetoothAddress()
        {
            this.Id = -1;
            this.NPrefix = -1;
            this.NLap = 0;
            this.NUap = 0;
            this.NNap = 0;
            this.CheckedOut = false;
            this.Assigned = false;
            this.HasLicense = false;
            this.SerialNumber = string.Empty;
            this.CheckedOutDate = DateTime.MinValue;
            this.AssignedDate = DateTime.MinValue;
        }

        public BluetoothAddress(byte[] addrBytes)
        {
            // Needs at least 8 bytes. Bytes 2-3 are the low 16 bits of NLap and bytes 0-1 its high
            // 16 bits, while UAP and NAP are little-endian pairs; for example 12 34 56 78 gives
            // NLap 0x34127856.
            this.NLap = (uint) ((((addrBytes[2] | (addrBytes[3] << 8)) | (addrBytes[0] << 0x10)) | (addrBytes[1] << 0x18)));
            this.NUap = (ushort) (addrBytes[4] | (addrBytes[5] << 8));
            this.NNap = (ushort) (addrBytes[6] | (addrBytes[7] << 8));
        }

        public byte[] GetBytes()
        {
            // Reverses the byte-array constructor. BitConverter follows the machine's byte order,
            // so the round trip holds on little-endian machines.
            byte[] buffer = new byte[8];
            byte[] bytes = BitConverter.GetBytes(this.NNap);
            byte[] buffer3 = BitConverter.GetBytes(this.NUap);
            byte[] buffer4 = BitConverter.GetBytes(this.NLap);
            buffer[0] = buffer4[2];
            buffer[1] = buffer4[3];
            buffer[2] = buffer4[0];
            buffer[3] = buffer4[1];
            buffer[4] = buffer3[0];
            buffer[5] = buffer3[1];
            buffer[6] = bytes[0];
            buffer[7] = bytes[1];
            return buffer;
        }

        public int Id { get; set; }

        public string LapAddress
        {
            get
            {
                return this.NLap.ToString("x6");
            }
        }

        public bool CheckedOut { get; set; }

        public DateTime CheckedOutDate { get; set; }

        public string FullAddress
        {
            get
            {
                // Example: NNap 0x1a2b, NUap 0x3c and NLap 0x4d5e6f give "1a2b-3c-4d5e6f". The
                // format widths are minimums, so larger values print more digits.
                return ((((this.NapAddress + "-") + this.UapAddress) + "-") + this.LapAddress);
            }
        }

        public bool HasLicense { get; set; }

        public int NPrefix { get; set; }

        public string NapAddress
        {
            get
            {
                return this.NNap.ToString("x4");
            }
        }

        public uint NLap { get; set; }

        public ushort NNap { get; set; }

        public ushort NUap { get; set; }

        public string SerialNumber { get; set; }

        public string UapAddress
        {
            get
            {
                return this.NUap.ToString("x2");
            }
        }
    }
}
