/*
 * Drives a bootloader through a PassportStream using a request/response exchange. Each public
 * member sends one packet made of a command byte and an argument payload, then calls
 * ReceiveResponsePacket with a 3000 timeout argument. A reply counts as success only if its first
 * byte is 6, and any result is decoded from the bytes that follow it. Failures come back as false
 * or 0, except FlashInfo, which throws. GetVersion is built from two Read calls: the first fetches
 * a pointer and the second fetches the data it points to.
 */
using System;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
	/// <summary>
	/// Bootloader object for interfacing with Bootloader.S37
	/// </summary>
	public class FlashLoader
	{
		/// <summary>
		/// These are the command bytes passed as the first argument to WritePacket, and each public
		/// method below sends one of them.
		/// </summary>
		internal const byte BOOT_IFLASH_ERASE_PAGE      = 0x10;
		internal const byte BOOT_IFLASH_WRITE           = 0x11;
        internal const byte BOOT_IFLASH_READ            = 0x12;
        internal const byte BOOT_IFLASH_INFO            = 0x13;

        internal const byte BOOT_IFLASH_WRITE_EEPROM    = 0x14;
        internal const byte BOOT_IFLASH_READ_EEPROM     = 0x15;

        internal const byte BOOT_IFLASH_ENABLE_EEPROM   = 0x14;
        internal const byte BOOT_IFLASH_WRITE_EEPROM_BYTE = 0x15;
        internal const byte BOOT_IFLASH_WRITE_EEPROM_WORD = 0x16;
        internal const byte BOOT_IFLASH_WRITE_EEPROM_DWORD= 0x17;

        internal const byte BOOT_IFLASH_READ_EEPROM_BYTE  = 0x18;
        internal const byte BOOT_IFLASH_READ_EEPROM_WORD  = 0x19;
        internal const byte BOOT_IFLASH_READ_EEPROM_DWORD = 0x1A;
        internal const byte BOOT_IFLASH_INIT_PREFERENCES = 0x1B;
        internal const byte BOOT_GET_VERSION			= 0x05;

        /// <summary>
        /// The stream is the class's only state. Every method writes one packet to it and then
        /// reads exactly one reply before returning.
        /// </summary>
        private PassportStream stream;

		public FlashLoader(PassportStream passportStream)
		{
            stream = passportStream;
		}

        /// <summary>
        /// Byte 0 of the reply is the status, followed by Int32 fields at offsets 1, 5, 9, 13, 17
        /// and 21. A reply of at least 26 bytes fills both flash regions. A reply of 13 to 25 bytes
        /// fills only flash1, leaving the flash2 fields at their defaults, and a shorter
        /// acknowledged reply returns all defaults.
        /// </summary>
        public InternalFlashInfo FlashInfo
        {
            get
            {
                byte[] receiveBuffer = null;

                InternalFlashInfo info = new InternalFlashInfo();

                // The info request takes no arguments, so the payload is null.
                stream.WritePacket(BOOT_IFLASH_INFO, null, true);

                // The && short-circuits, so the status byte is read only after a successful
                // receive. A failed receive or any status other than 6 ends in the exception
                // below.
                if (stream.ReceiveResponsePacket(ref receiveBuffer, 3000) && receiveBuffer[0] == 6)
                {
                    if (receiveBuffer.Length >= 26)
                    {
                        info.flash1_StartAddress = BitConverter.ToInt32(receiveBuffer, 1);
                        info.flash1_EndAddress   = BitConverter.ToInt32(receiveBuffer, 5);
                        info.flash1_PageSize     = BitConverter.ToInt32(receiveBuffer, 9);
                        info.flash2_StartAddress = BitConverter.ToInt32(receiveBuffer, 13);
                        info.flash2_EndAddress   = BitConverter.ToInt32(receiveBuffer, 17);
                        info.flash2_PageSize     = BitConverter.ToInt32(receiveBuffer, 21) ;
                    }
                    else if (receiveBuffer.Length >= 13 )
                    {
                        info.flash1_StartAddress = BitConverter.ToInt32(receiveBuffer, 1);
                        info.flash1_EndAddress   = BitConverter.ToInt32(receiveBuffer, 5);
                        info.flash1_PageSize     = BitConverter.ToInt32(receiveBuffer, 9);
                    }
                }
                else
                    throw new Exception("Bootloader.FlashInfo: Invalid or no response from bootloader");

                return info;
            }
        }

        /// <summary>
        /// The 4 bytes at versionOffsetAddress hold a pointer, and the 8 bytes at that pointer hold
        /// major then minor as Int32 values. For example, if the pointer reads 0x8000, Read(0x8000,
        /// ..., 8) fills major from bytes 0-3 and minor from bytes 4-7.
        /// </summary>
        public InternalFlashVersionInfo GetVersion(int versionOffsetAddress)
        {
            InternalFlashVersionInfo ver = new InternalFlashVersionInfo();

            byte[] buffer = new byte[8];

            this.Read(versionOffsetAddress, ref buffer, 4);

            UInt32 offset = BitConverter.ToUInt32(buffer, 0);

            // A pointer at or above 0x100000 is not followed, and the returned version keeps its
            // default fields.
            if (offset < 0x100000)
            {
                // Casting to Int32 cannot change the value here, because offset is below 0x100000.
                this.Read((Int32)offset, ref buffer, 8);

                ver.major = BitConverter.ToInt32(buffer, 0);
                ver.minor = BitConverter.ToInt32(buffer, 4);
            }
            return ver;
        }

        /// <summary>
        /// The address bytes come from BitConverter.GetBytes, so their order follows the host's
        /// endianness. Write and Read instead shift the bytes out explicitly, low byte first.
        /// </summary>
        public bool ErasePage(int address)
        {
            byte[] sendBuffer = BitConverter.GetBytes(address);
            byte[] receiveBuffer = null;

            stream.WritePacket(BOOT_IFLASH_ERASE_PAGE, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            return true;
        }

        /// <summary>
        /// The packet is an 8-byte header (address, then length, each low byte first) followed by
        /// length bytes copied from data. For example, address 0x08004000 with length 256 gives the
        /// header 00 40 00 08 00 01 00 00. The method returns length on acknowledgement and 0
        /// otherwise, so partial counts are never reported. data must hold at least length bytes,
        /// or Array.Copy throws.
        /// </summary>
        public int Write(int address, byte[] data, int length)
        {
            byte[] sendBuffer = new byte[8 + length];
            byte[] receiveBuffer = null;

            sendBuffer[0] =  (byte)address;
            sendBuffer[1] = (byte)(address >> 8);
            sendBuffer[2] = (byte)(address >> 16);
            sendBuffer[3] = (byte)(address >> 24);

            sendBuffer[4] = (byte)(length);
            sendBuffer[5] = (byte)(length >> 8);
            sendBuffer[6] = (byte)(length >> 16);
            sendBuffer[7] = (byte)(length >> 24);

            Array.Copy(data, 0, sendBuffer, 8, length);

            stream.WritePacket(BOOT_IFLASH_WRITE, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return 0;

            return length;
        }

        /// <summary>
        /// The request uses the same 8-byte header as Write but carries no data. On success, the
        /// ref buffer is replaced with a new array holding the reply without its status byte, and
        /// its size is returned. On failure, the caller's buffer is left as it was and 0 is
        /// returned.
        /// </summary>
        public int Read(int address, ref byte[] buffer, int length)
        {
            byte[] sendBuffer = new byte[8];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)address;
            sendBuffer[1] = (byte)(address >> 8);
            sendBuffer[2] = (byte)(address >> 16);
            sendBuffer[3] = (byte)(address >> 24);

            sendBuffer[4] = (byte)(length);
            sendBuffer[5] = (byte)(length >> 8);
            sendBuffer[6] = (byte)(length >> 16);
            sendBuffer[7] = (byte)(length >> 24);

            stream.WritePacket(BOOT_IFLASH_READ, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return 0;

            // The result can be shorter than requested but never longer. For example, asking for 4
            // bytes with a 9-byte reply gives Math.Min(8, 4) = 4 bytes, while a 3-byte reply gives
            // only 2.
            buffer = new byte[Math.Min(receiveBuffer.Length - 1, length)];
            Array.Copy(receiveBuffer, 1, buffer, 0, buffer.Length );

            return buffer.Length;
        }

        public bool EnableEEPROM(bool enable)
        {
            byte[] sendBuffer    = new byte[1];
            byte[] receiveBuffer = null;

            // The single payload byte is 1 to enable and 0 to disable.
            sendBuffer[0] = (enable ? (byte)1 : (byte)0);

            stream.WritePacket(BOOT_IFLASH_ENABLE_EEPROM, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            return true;
        }

        /// <summary>
        /// The three WriteEEPROM overloads differ only in their opcode and in appending 1, 2 or 4
        /// data bytes, low byte first, after the 4-byte offset. A constant argument such as 5 fits
        /// all three, and C# picks this byte overload as the most specific.
        /// </summary>
        public bool WriteEEPROM(int offset, byte data)
        {
            byte[] sendBuffer    = new byte[5];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);
            sendBuffer[4] = data;

            stream.WritePacket(BOOT_IFLASH_WRITE_EEPROM_BYTE, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            return true;
        }

        public bool WriteEEPROM(int offset, UInt16 data)
        {
            byte[] sendBuffer    = new byte[6];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);
            sendBuffer[4] = (byte)(data);
            sendBuffer[5] = (byte)(data >> 8);

            stream.WritePacket(BOOT_IFLASH_WRITE_EEPROM_WORD, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            return true;
        }

        public bool WriteEEPROM(int offset, UInt32 data)
        {
            byte[] sendBuffer    = new byte[8];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);
            sendBuffer[4] = (byte)(data);
            sendBuffer[5] = (byte)(data >> 8);
            sendBuffer[6] = (byte)(data >> 16);
            sendBuffer[7] = (byte)(data >> 24);

            stream.WritePacket(BOOT_IFLASH_WRITE_EEPROM_DWORD, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            return true;
        }

        /// <summary>
        /// Only the first four bytes of the 8-byte request carry the offset, and the rest stay
        /// zero. The three ReadEEPROM overloads differ in opcode and in how many reply bytes they
        /// decode after the status.
        /// </summary>
        public bool ReadEEPROM(int offset, ref byte data)
        {
            byte[] sendBuffer    = new byte[8];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);

            stream.WritePacket(BOOT_IFLASH_READ_EEPROM_BYTE, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            // The reply needs at least 2 bytes here; a bare status byte makes this index throw
            // IndexOutOfRangeException.
            data = receiveBuffer[1];

            return true;
        }

        public bool ReadEEPROM(int offset, ref UInt16 data)
        {
            byte[] sendBuffer    = new byte[8];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);

            stream.WritePacket(BOOT_IFLASH_READ_EEPROM_WORD, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            // BitConverter decodes bytes 1-2, so the byte order follows the host. A reply shorter
            // than 3 bytes throws.
            data = BitConverter.ToUInt16(receiveBuffer, 1);

            return true;
        }

        public bool ReadEEPROM(int offset, ref UInt32 data)
        {
            byte[] sendBuffer    = new byte[8];
            byte[] receiveBuffer = null;

            sendBuffer[0] = (byte)offset;
            sendBuffer[1] = (byte)(offset >> 8);
            sendBuffer[2] = (byte)(offset >> 16);
            sendBuffer[3] = (byte)(offset >> 24);

            stream.WritePacket(BOOT_IFLASH_READ_EEPROM_DWORD, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            data = BitConverter.ToUInt32(receiveBuffer, 1);

            return true;
        }

        /// <summary>
        /// The request sends an empty, non-null payload. It succeeds only if the device
        /// acknowledges and the byte after the status equals 1; any other value returns false.
        /// </summary>
        public bool InitEEPROM()
        {
            byte []sendBuffer    = new byte[0];
            byte []receiveBuffer = null;

            stream.WritePacket(BOOT_IFLASH_INIT_PREFERENCES, sendBuffer, true);
            if (!stream.ReceiveResponsePacket(ref receiveBuffer, 3000) || receiveBuffer[0] != 6)
                return false;

            if (receiveBuffer[1] != 1)
                return false;
            else
                return true;
        }


        /// <summary>
        /// The processor enum value is sent as a single byte. Success needs status 6 and at least
        /// 17 bytes (1 + 4 * 4), which hold four UInt32 fields at offsets 1, 5, 9 and 13.
        /// </summary>
        public bool GetVersionInfo(BulkUSBProcessors module, out VERSION_INFO info)
        {
            byte[] sendBuffer    = new byte[]{ (byte)module };
            byte[] receiveBuffer = null;

            stream.WritePacket(BOOT_GET_VERSION, sendBuffer, true);

            if (stream.ReceiveResponsePacket(ref receiveBuffer, 3000) && receiveBuffer[0] == 6 && receiveBuffer.Length >= 1 + 4 * 4)
            {
                info.Major = BitConverter.ToUInt32(receiveBuffer, 1);
                info.Minor = BitConverter.ToUInt32(receiveBuffer, 5);
                info.Build = BitConverter.ToUInt32(receiveBuffer, 9);
                info.Flags = BitConverter.ToUInt32(receiveBuffer, 13);
                return true;
            }

            // Because info is an out parameter, every field must be assigned on this path too.
            // Failure yields all zeros and false.
            info.Major = 0;
            info.Minor = 0;
            info.Build = 0;
            info.Flags = 0;
            return false;
        }
    }
}
