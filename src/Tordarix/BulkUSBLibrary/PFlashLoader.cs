/*
 * Sends persistent-flash bootloader commands over a PassportStream and decodes the replies. Each
 * method writes one command packet and waits for one response, which is rejected unless byte 0 is
 * RESPONSE_ACK. Erase and write also require byte 1 to be FLASH_READY, and otherwise print that
 * status through errorMessages. Addresses and lengths go out as little-endian 32-bit fields.
 * GetOFlashInfo accepts both short and long info replies into OldPFlashInfo, while GetFlashInfo
 * decodes only the long layout into PFlashInfo.
 */
using System;

namespace Tordarix.BulkUSBLibrary
{
    public struct OldPFlashInfo
    {
        public UInt32 sectorSize;
        public UInt32 numberOfSectors;
        /// <summary>
        /// Unsigned arithmetic: 64 sectors give 64/4 - 2 = 14. Fewer than 8 sectors wrap around; 4
        /// sectors give 4294967295.
        /// </summary>
        public UInt32 userSectors
        {
            get { return numberOfSectors/4 - 2; }
        }
        /// <summary>
        /// 64 sectors give 64/2 - 4 = 28. Fewer than 8 sectors wrap around in the same way.
        /// </summary>
        public UInt32 dataSectors
        {
            get { return numberOfSectors/2 - 4; }
        }
    }
    /// <summary>
    /// Facilitates programming persistent M5 flash via bootloader
    /// </summary>
    public class PFlashLoader
    {
        #region Commands

        internal const byte BOOT_PFLASH_INFO = 0x30;
        internal const byte BOOT_PFLASH_ERASE_SECTOR = 0x31;
        internal const byte BOOT_PFLASH_ERASE_CHIP = 0x32;
        internal const byte BOOT_PFLASH_READ = 0x33;
        internal const byte BOOT_PFLASH_WRITE = 0x34;

        #endregion

        #region Member Variables

        /// <summary>
        /// Indexed directly by a status byte from a reply; the constructor fills the slots named by
        /// six flash status codes.
        /// </summary>
        internal string[] errorMessages = new string[6];

        PassportStream stream;

        #endregion

        #region Properties

        /// <summary>
        /// Port timeout in milliseconds
        /// </summary>
        public int PortTimeout
        {
            get;
            set;
        }
        #endregion

        public PFlashLoader(PassportStream passportStream)
        {
            stream = passportStream;
            errorMessages[(int)BulkUSBReturnCode.FLASH_UNKNOWN] = "Unknown";
            errorMessages[(int)BulkUSBReturnCode.FLASH_READY] = "Flash Ready";
            errorMessages[(int)BulkUSBReturnCode.FLASH_SUSPENDED] = "Flash Suspended";
            errorMessages[(int)BulkUSBReturnCode.FLASH_TIMEOUT] = "Flash Timeout";
            errorMessages[(int)BulkUSBReturnCode.FLASH_BUSY] = "Flash Busy";
            errorMessages[(int)BulkUSBReturnCode.FLASH_ERROR] = "Flash Error";
            // Only EraseSector reads PortTimeout; the other commands use their own fixed waits.
            PortTimeout = 3000;
        }

        #region Methods

        /// <summary>
        /// Old bootloader Flash Info command
        /// </summary>
        public OldPFlashInfo GetOFlashInfo()
        {
            byte[] response = null;
            OldPFlashInfo info = new OldPFlashInfo();
            stream.WritePacket(BOOT_PFLASH_INFO, null, true);
            // Needs at least 9 bytes, the ack plus two 32-bit fields. On failure every field stays
            // zero.
            if (stream.ReceiveResponsePacket(ref response, 3000) && response[0] == BulkUSBProtocol.RESPONSE_ACK && response.Length >= 9)
            {
                // A long reply uses the same offsets as GetFlashInfo: a 16-bit sector count at 17
                // and a 32-bit sector size at 21. A short reply puts the size at 1 and the count
                // at 5.
                if (response.Length > 16)
                {
                    info.numberOfSectors = BitConverter.ToUInt16(response,17);
                    info.sectorSize = BitConverter.ToUInt32(response,21);
                }
                else
                {
                    info.numberOfSectors = BitConverter.ToUInt32(response, 5);
                    info.sectorSize = BitConverter.ToUInt32(response, 1);
                }
            }

            return info;
        }

        public PFlashInfo GetFlashInfo()
        {
            byte[] response = null;
            PFlashInfo info = new PFlashInfo();
            stream.WritePacket(BOOT_PFLASH_INFO, null, true);
            if (stream.ReceiveResponsePacket(ref response, 3000) && response[0] == BulkUSBProtocol.RESPONSE_ACK)
            {
                // A reply of 16 bytes or fewer leaves all fields zero, which looks the same as a
                // failed or unacknowledged reply.
                if (response.Length > 16)
                {
                    // Eight 16-bit start and count pairs fill bytes 1 to 16. The sector count is
                    // at 17, bytes 19-20 are not read, and the sector size is at 21.
                    info.user_start = BitConverter.ToUInt16(response, 1);
                    info.user_count = BitConverter.ToUInt16(response, 3);
                    info.user_backup_start = BitConverter.ToUInt16(response, 5);
                    info.user_backup_count = BitConverter.ToUInt16(response, 7);
                    info.database_start = BitConverter.ToUInt16(response, 9);
                    info.database_count = BitConverter.ToUInt16(response, 11);
                    info.log_start = BitConverter.ToUInt16(response, 13);
                    info.log_count = BitConverter.ToUInt16(response, 15);
                    info.num_sectors = BitConverter.ToUInt16(response, 17);
                    info.sector_size = BitConverter.ToUInt32(response, 21); 
                }
            }
            return info;
        }

        /// <summary>
        /// Erases the addressed sector of persistent flash
        /// </summary>
        public bool EraseSector(int address)
        {
            // GetBytes uses host byte order, unlike the explicit little-endian packing in
            // WritePage and ReadPage.
            byte[] data = BitConverter.GetBytes(address);
            byte[] response = null;

            stream.WritePacket(BOOT_PFLASH_ERASE_SECTOR, data, true);
            if (!stream.ReceiveResponsePacket(ref response, PortTimeout))
            {
                Console.Error.WriteLine("Response from PFlashLoader.EraseSector timed out");
                return false;
            }

            if (response[0] != BulkUSBProtocol.RESPONSE_ACK || response[1] != (byte)BulkUSBReturnCode.FLASH_READY)
            {
                Console.Error.WriteLine(string.Format("Erase sector failed status = {0}",errorMessages[response[1]]));
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Erases entire user application flash
        /// </summary>
        public bool EraseChip()
        {
            byte[] response = null;

            stream.WritePacket(BOOT_PFLASH_ERASE_CHIP, null, true);
            // Waits up to 60 seconds instead of PortTimeout for the whole-chip erase to report
            // back.
            if (!stream.ReceiveResponsePacket(ref response, 60000))
            {
                Console.Error.WriteLine("Response from PFlashLoader.EraseChip timed out");
                return false;
            }

            if (response[0] != BulkUSBProtocol.RESPONSE_ACK || response[1] != (byte)BulkUSBReturnCode.FLASH_READY)
            {
                Console.Error.WriteLine(string.Format("Erase chip failed resp={0}", errorMessages[response[1]]));
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Writes raw binary data to the addressed location in user application flash
        ///     NOTE: Since data is sent in USB packets, length should be no more than 1K (1024) bytes and should not exceed the
        ///     size of the persistent flash sector
        /// </summary>
        public int WritePage(int address, byte[] data, int length)
        {
            // Layout: 4-byte address and 4-byte length, both low byte first, then the data.
            // Example: address 0x00012000 and length 256 give 00 20 01 00 00 01 00 00.
            byte[] dataBlock = new byte[8 + length];
            byte[] response = null;

            dataBlock[0] = (byte)address;
            dataBlock[1] = (byte)(address >> 8);
            dataBlock[2] = (byte)(address >> 16);
            dataBlock[3] = (byte)(address >> 24);

            dataBlock[4] = (byte)length;
            dataBlock[5] = (byte)(length >> 8);
            dataBlock[6] = (byte)(length >> 16);
            dataBlock[7] = (byte)(length >> 24);

            Array.Copy(data, 0, dataBlock, 8, length);
            stream.WritePacket(BOOT_PFLASH_WRITE, dataBlock, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000))
            {
                Console.Error.WriteLine("Response from PFlashLoader.WritePage timed out");
                return 0;
            }

            if (response[0] != BulkUSBProtocol.RESPONSE_ACK || response[1] != (byte)BulkUSBReturnCode.FLASH_READY)
            {
                Console.Error.WriteLine(string.Format("WritePage failed resp={0}", errorMessages[response[1]]));
                return 0;
            }
            
            // Success is all-or-nothing: the full length is returned here, and every failure
            // returns 0.
            return length;
        }

        /// <summary>
        /// Reads raw binary data from persistent flash (read from RSP in real-time)
        ///     NOTE: Since data is returned in a USB packet, length should be no more than 1K (1024) bytes
        /// </summary>
        public int ReadPage(int address, ref byte[] buffer, int length)
        {
            byte[] data = new byte[8];
            byte[] response = null;

            data[0] = (byte)address;
            data[1] = (byte)(address >> 8);
            data[2] = (byte)(address >> 16);
            data[3] = (byte)(address >> 24);

            data[4] = (byte)length;
            data[5] = (byte)(length >> 8);
            data[6] = (byte)(length >> 16);
            data[7] = (byte)(length >> 24);

            stream.WritePacket(BOOT_PFLASH_READ, data, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK)
                return 0;

            // Replaces the caller's array with one sized to the smaller of the reply data and the
            // request. Example: asking for 512 bytes with a 257-byte reply returns 256 bytes. On
            // failure the caller's array is left untouched.
            buffer = new byte[Math.Min(response.Length-1, length)];
            Array.Copy(response, 1, buffer, 0, buffer.Length);

            return buffer.Length;
        }

        #endregion
    }
}
