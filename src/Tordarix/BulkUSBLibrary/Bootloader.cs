using System;
using System.Text;
using System.IO;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Passport bootloader class for volatile firmware programming
    /// </summary>
    public class Bootloader
    {
        #region Commands

        internal const byte BOOT_WRITE = 0x01;
        internal const byte BOOT_READ = 0x02;
        internal const byte BOOT_JUMP = 0x03;
        internal const byte BOOT_EXIT = 0x04;

        /// <summary>
        /// Load and jump address used for .BIN images, which carry no address of their own.
        /// </summary>
        const int RAMCODE_LOAD_ADDRESS = 0x20000000;
        #endregion

        #region Member Variables

        PassportStream stream;

        #endregion

        /// <summary>
        /// Returns new bootloader object using the specified stream
        /// </summary>
        public Bootloader(PassportStream passportStream)
        {
            stream = passportStream;
        }

        /// <summary>
        /// Exits RAM code program, returns program execution to boot loader.
        /// </summary>
        public bool ExitRamcode()
        {
            byte[] response = null;

            stream.WritePacket(BOOT_EXIT, null, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK)
            {
                Console.Error.WriteLine("Bootloader.ExitRamcode(): No ACK from bootloader");
                return false;
            }

            // The 100 ms pause gives the device time to switch code before the next command.
            System.Threading.Thread.Sleep(100);
            return true;
        }

        /// <summary>
        /// Jumps to an absolute address
        /// </summary>
        public bool Jump(int address)
        {
            byte[] addr = BitConverter.GetBytes(address);
            byte[] response = null;

            stream.WritePacket(BOOT_JUMP, addr, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK)
            {
                Console.Error.WriteLine("Bootloader.Jump(): No ACK from bootloader");
                return false;
            }

            System.Threading.Thread.Sleep(100);
            return true;
        }

        /// <summary>
        /// Writes data to the device
        ///     NOTE: Max transfer size of a single write is USB maximum packet 1K (1024 bytes)
        /// </summary>
        /// <param name="address">Absolute address to write</param>
        /// <param name="data">Data array containing data to write</param>
        /// <param name="length">Length of data to write</param>
        public int Write(int address, byte[] data, int length)
        {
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
            
            // The address and length header take the first 8 bytes; at most 1024 payload bytes fit
            // in one packet.
            Array.Copy(data, 0, dataBlock, 8, length);

            stream.WritePacket(BOOT_WRITE, dataBlock, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK)
                return 0;

            return length;
        }

        /// <summary>
        /// Reads data from an absolute address. 
        ///     NOTE: Max transfer size of a single read is USB maximum packet 1K (1024 bytes)
        /// </summary>
        /// <param name="address">Absolute address to read</param>
        /// <param name="buffer">Array that receives the data read</param>
        /// <param name="length">length of the data to read</param>
        public int Read(int address, ref byte[] buffer, int length)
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

            stream.WritePacket(BOOT_READ, data, true);
            if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK)
                return 0;

            // The result is clamped to what actually came back, so the returned count can be below
            // the requested length.
            buffer = new byte[Math.Min(response.Length - 1, length)];
            Array.Copy(response, 1, buffer, 0, buffer.Length);

            return buffer.Length;
        }

        /// <summary>
        /// Loads RAM module code from given file name
        ///     Base address must be included in .S19 or use RAMCODE_LOAD_ADDRESS for .BIN
        ///     Execute RAM module after load.
        /// </summary>
        public bool LoadRamModule(string ramcodeFileName)
        {
            FileInfo ramcodeFile = new FileInfo(ramcodeFileName);

            byte[] ramcode = null;
            uint baseAddress = 0;

            // The file type is chosen by extension only; any other extension returns false without
            // touching the device.
            if (ramcodeFile.Extension.ToUpper() == ".BIN")
            {
                ramcode = File.ReadAllBytes(ramcodeFileName);

                // Set base address to static execution location
                baseAddress = RAMCODE_LOAD_ADDRESS;
            }

            else if (ramcodeFile.Extension.ToUpper() == ".S19")
            {
                StreamReader s19 = new StreamReader(new FileStream(ramcodeFileName, FileMode.Open));
                // S19 gives its own base address; 0xFF fills gaps between records.
                ramcode = S19.BinaryData(S19.Parse(s19.ReadToEnd()), out baseAddress, 0xFF);
                s19.Close();
            }
            else
                return false;

            int totalToWrite = ramcode.Length;
            int address = (int)baseAddress;
            // Code is written in 128-byte blocks; for a 300-byte image that is 128, 128 and 44.
            byte[] block = new byte[128];
            int ramIndex = 0;
            while (totalToWrite > 0)
            {
                ushort writeLength = (ushort)Math.Min(block.Length, totalToWrite);
                Array.Copy(ramcode, ramIndex, block, 0, writeLength);

                if (Write(address, block, writeLength) != writeLength)
                {
                    Console.Error.WriteLine("Bootloader.LoadRamModule(): Failed to write @ 0x{0:X8}", address);
                    return false;
                }

                ramIndex += writeLength;
                address += writeLength;
                totalToWrite -= writeLength;
            }

            // It jumps only after every block has been acknowledged; a failed write leaves a
            // partial image and does not jump.
            return Jump((int)baseAddress);
        }

        public bool LoadRamModule(byte[] ramcode, uint baseAddress)
        {
            // A null or empty image returns false before any write, so no jump is made.
            if ((ramcode == null) || (ramcode.Length < 1))
            {
                return false;
            }
            int totalToWrite = ramcode.Length;
            int address = (int)baseAddress;
            byte[] block = new byte[128];
            int ramIndex = 0;
            while (totalToWrite > 0)
            {
                ushort writeLength = (ushort)Math.Min(block.Length, totalToWrite);
                Array.Copy(ramcode, ramIndex, block, 0, writeLength);

                if (Write(address, block, writeLength) != writeLength)
                {
                    Console.Error.WriteLine("Bootloader.LoadRamModule(): Failed to write @ 0x{0:X8}", address);
                    return false;
                }

                ramIndex += writeLength;
                address += writeLength;
                totalToWrite -= writeLength;
            }

            return Jump((int)baseAddress);
        }

    }
}
