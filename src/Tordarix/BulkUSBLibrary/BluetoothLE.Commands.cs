using System;

namespace Tordarix.BulkUSBLibrary
{
    partial class BluetoothLE
    {
        /// <summary>
        /// Sends one boot loader packet, [size][checksum][command][data], where size counts the
        /// whole packet and the checksum is the low byte of the sum of command and data (the
        /// framing of the TI ROM serial boot loader that these command codes belong to). True when
        /// the loader answers ACK; zero bytes before the answer are skipped.
        /// </summary>
        private bool WriteCommand(byte command, byte[] data, uint offset, uint length)
        {
            byte[] packet = new byte[length + 3];
            packet[0] = (byte)packet.Length;
            packet[2] = command;
            int sum = command;
            for (uint i = 0; i < length; i++)
            {
                packet[3 + i] = data[offset + i];
                sum += packet[3 + i];
            }
            packet[1] = (byte)sum;

            if (!UartWrite(packet, packet.Length))
            {
                return false;
            }

            byte[] response = new byte[2];
            int count;
            while ((count = UartRead(response, 1000)) > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (response[i] != 0)
                    {
                        return response[i] == ACK;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads a settings key, as many bytes as the key table gives it. Unknown keys fail.
        /// </summary>
        private bool GetPsKey(ushort key, out byte[] data)
        {
            ushort length;
            if (!keys.TryGetValue(key, out length))
            {
                data = null;
                return false;
            }
            data = new byte[length];
            return Read(key, data, length);
        }

        /// <summary>
        /// The firmware version: two big-endian words, major then minor, at the version offset of
        /// the configuration page. A failed read gives 0.0.
        /// </summary>
        public VERSION_INFO GetVersion()
        {
            VERSION_INFO version = new VERSION_INFO();
            byte[] data = new byte[CONFIG_TABLE_VERSION_OFFSET_ADDR - CONFIG_VERSION_OFFSET_ADDR];
            if (Read((uint)(CONFIG_PAGE_OFFSET_ADDR + CONFIG_VERSION_OFFSET_ADDR), data, data.Length))
            {
                version.Major = UnpackUInt(data, 0);
                version.Minor = UnpackUInt(data, 4);
            }
            return version;
        }
    }
}
