/*
 * Sends serial-flash bootloader commands over a PassportStream and parses the replies. Each method
 * writes one packet with a command code, waits for a response packet, and treats a first byte of 6
 * as success. Multi-byte fields are little-endian: WritePage and ReadPage pack them by hand, while
 * the other methods use BitConverter. The methods pass their own timeouts to the stream: 3000 ms,
 * or 60000 ms for a chip erase.
 */
using System;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
    public class XFlashLoader
    {
        internal const byte BOOT_SFLASH_INFO            = 0x20;
        internal const byte BOOT_SFLASH_ERASE_SECTOR    = 0x21;
        internal const byte BOOT_SFLASH_ERASE_BLOCK     = 0x22;
        internal const byte BOOT_SFLASH_ERASE_CHIP      = 0x23;
        internal const byte BOOT_SFLASH_READ            = 0x24;
        internal const byte BOOT_SFLASH_WRITE           = 0x25;
        internal const byte BOOT_GET_VERSION            = 0x05;
        
        public int PortTimeout { get; set; }
        private PassportStream stream;

        public XFlashLoader(PassportStream passportStream)
        {
            this.stream = passportStream;
            // PortTimeout starts at 3000 ms. The methods below pass literal timeouts to
            // ReceiveResponsePacket instead of reading it.
            PortTimeout = 3000;
        }

        /// <summary>
        /// Gets the Flash's geometry
        /// </summary>
        /// <returns>XFlashInfo structure containing the Flash's geometry information.</returns>
        public XFlashInfo GetFlashInfo()
        {
            byte[] response = null;
            XFlashInfo info = new XFlashInfo();
            stream.WritePacket(BOOT_SFLASH_INFO, null, true);
            // A valid reply has status 6 and at least 20 bytes. Sector size, block size, page size
            // and page count are 32-bit values at offsets 1, 5, 9 and 13, and the manufacturer ID
            // is the byte at 17.
            if (stream.ReceiveResponsePacket(ref response, 3000) 
                && response[0] == 6 
                && response.Length >= 20)
            {
                info.sectorSize = BitConverter.ToUInt32(response, 1);
                info.blockSize = BitConverter.ToUInt32(response, 5);
                info.pageSize = BitConverter.ToUInt32(response, 9);
                info.numberOfPages = BitConverter.ToUInt32(response, 13);
                info.manuID = response[17];
            }
            else
            {
                // On failure the newly constructed info is returned with no fields read from the
                // device, and only this console message marks the failure.
                Console.Error.WriteLine("XFlashInfo.GetFlashInfo: Command timed out or had invalid response");
            }
            return info;
        }

        public bool EraseSector(int address)
        {
            // The address is sent as 4 bytes in the machine's byte order, as BitConverter.GetBytes
            // produces.
            byte[] data = BitConverter.GetBytes(address);
            byte[] response = null;
            stream.WritePacket(BOOT_SFLASH_ERASE_SECTOR, data, true);
            if (stream.ReceiveResponsePacket(ref response, 3000) &&
                response[0] == 6)
            {
                return true;
            }
            return false;
        }

        public bool EraseBlock(int address)
        {
            byte[] data = BitConverter.GetBytes(address);
            byte[] response = null;
            stream.WritePacket(BOOT_SFLASH_ERASE_BLOCK, data, true);
            if(stream.ReceiveResponsePacket(ref response, 3000) && 
                response[0] == 6)
            {
                return true;
            }
            return false;
        }


        public bool EraseChip()
        {
            byte[] response = null;
            stream.WritePacket(BOOT_SFLASH_ERASE_CHIP, null, true);
            // A chip erase waits up to 60000 ms, twenty times the 3000 ms used for single sectors
            // and blocks.
            if (stream.ReceiveResponsePacket(ref response, 60000) && response[0] == 6)
            {
                return true;
            }
            return false;
        }

        public int WritePage(int address, byte[] data, int length)
        {
            // The message is an 8-byte header (address, then length, each least-significant byte
            // first) followed by length bytes of data. For example, address 0x1000 is sent as 00
            // 10 00 00.
            byte[] message = new byte[8 + length];
            byte[] response = null;
            message[0] = (byte)address;
            message[1] = (byte)(address >> 8);
            message[2] = (byte)(address >> 16);
            message[3] = (byte)(address >> 24);
            message[4] = (byte)length;
            message[5] = (byte)(length >> 8);
            message[6] = (byte)(length >> 16);
            message[7] = (byte)(length >> 24);
            Array.Copy(data, 0, message, 8, length);
            stream.WritePacket(BOOT_SFLASH_WRITE, message, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != 6)
            {
                return 0;
            }
            // Returns length on success and 0 on any failure, so callers can compare the result
            // with the length they asked for.
            return length;
        }

        public int ReadPage(int address, ref byte[] buffer, int length)
        {
            byte[] message = new byte[8];
            byte[] response = null;
            message[0] = (byte)address;
            message[1] = (byte)(address >> 8);
            message[2] = (byte)(address >> 16);
            message[3] = (byte)(address >> 24);
            message[4] = (byte)length;
            message[5] = (byte)(length >> 8);
            message[6] = (byte)(length >> 16);
            message[7] = (byte)(length >> 24);
            stream.WritePacket(BOOT_SFLASH_READ, message, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != 6)
            {
                return 0;
            }
            // The caller's buffer is replaced with a new array holding the reply after the status
            // byte, capped at length. For example, a request for 256 bytes with a 257-byte reply
            // yields 256.
            buffer = new byte[Math.Min(response.Length - 1, length)];
            Array.Copy(response, 1, buffer, 0, buffer.Length);
            return buffer.Length;
        }

        /// <summary>
        /// Gets the Boot-Loader's version information.
        /// </summary>
        /// <returns>Version Info. structure containing version information.</returns>
        public bool GetVersionInfo(BulkUSBProcessors module, out VERSION_INFO info)
        {
            byte[] message = new byte[1];
            message[0] = (byte)module;
            byte[] response = null;
            stream.WritePacket(BOOT_GET_VERSION, message, true);
            // The module number is the single payload byte. A valid reply has status 6 followed by
            // four 32-bit values (17 bytes in all) for major, minor, build and flags.
            if (stream.ReceiveResponsePacket(ref response, 3000)
                && response[0] == 6
                && response.Length >= (1 + 4 + 4 + 4 + 4))
            {
                info.Major = BitConverter.ToUInt32(response, 1);
                info.Minor = BitConverter.ToUInt32(response, 5);
                info.Build = BitConverter.ToUInt32(response, 9);
                info.Flags = BitConverter.ToUInt32(response, 13);
                return true;
            }
            // The out parameter must be assigned on every path, so a failed query reports all
            // fields as 0 and returns false.
            info.Major = 0;
            info.Minor = 0;
            info.Build = 0;
            info.Flags = 0;
            return false;
        }

    }
}
