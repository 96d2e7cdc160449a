/*
 * Drives a Bluetooth LE chip's serial bootloader through a native UART passthrough.
 * UARTPassthroughLE wraps the API's read, write, baud-rate and mode calls, and BluetoothLE builds
 * command packets on top of them. Most commands follow one pattern: WriteCommand sends the
 * command, then GetCommandStatus reads the reply byte and answers it with ACK. The bulk routines
 * call Open themselves before they start. Writes call BeginDownload with the target address and
 * total size, then stream the bytes through SendData in packets of at most MAX_PACKET_DATA bytes,
 * with progress reported through the optional OnUpdate callback.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Holds the native device handle. Only UartWrite and UartRead take portMutex, so each single
    /// native read or write runs alone, while the baud-rate and mode calls run without the lock.
    /// </summary>
    class UARTPassthroughLE
    {
        private IntPtr device;
        private System.Threading.Mutex portMutex;

        public UARTPassthroughLE(IntPtr device)
        {
            this.device = device;
            portMutex = new System.Threading.Mutex();
        }

        /// <summary>
        /// Sends the first length bytes of data, starting at index 0, and passes back the native
        /// call's success flag unchanged.
        /// </summary>
        protected bool UartWrite(byte[] data, int length)
        {
            portMutex.WaitOne();
            bool returnValue = API.uart_write(device, data, 0, length);
            portMutex.ReleaseMutex();
            return returnValue;
        }

        /// <summary>
        /// Asks for up to buffer.Length bytes into buffer from index 0 and waits up to timeout
        /// (callers in this class pass 1000). Callers treat the returned count as a reply only when
        /// it is positive, or in Read when it covers the requested block.
        /// </summary>
        protected int UartRead(byte[] buffer, int timeout)
        {
            portMutex.WaitOne();
            int returnValue = API.uart_read(device, buffer, 0, buffer.Length, timeout);
            portMutex.ReleaseMutex();
            return returnValue;
        }

        protected bool UartSetBaudrate(uint baudrate)
        {
            return API.uart_set_baudrate(device, baudrate);
        }

        protected bool UartSetMode(byte mode)
        {
            return API.uart_set_mode(device, mode);
        }
    }

    partial class BluetoothLE : UARTPassthroughLE
    {
        #region Constants
        /// <summary>
        /// Reply codes from the bootloader. GetCommandStatus casts the first reply byte to this
        /// type, so a byte that matches no member still passes through as a numeric value.
        /// NoResponse is produced locally when no reply arrives at all.
        /// </summary>
        public enum CommandStatus : byte
        {
            Success = 0x40,
            UnknownCommand = 0x41,
            InvalidCommand = 0x42,
            InvalidAddress = 0x43,
            FlashFail = 0x44,
            NoResponse = 0xFF
        }
        private const uint FLASH_BASE = 0x00000000;

        /// <summary>
        /// ACK is written back as a single byte after each reply this class reads successfully.
        /// </summary>
        protected const byte ACK = 0xCC;
        protected const byte NAK = 0x33;
        /// <summary>
        /// Largest payload SendData accepts, and the chunk size used by Read and Load. At 252 it
        /// also fits in the single count byte that Read sends.
        /// </summary>
        protected const int MAX_PACKET_DATA = 252;

        private const byte COMMAND_PING           = 0x20;
        private const byte COMMAND_DOWNLOAD       = 0x21;
        private const byte COMMAND_GET_STATUS     = 0x23;
        private const byte COMMAND_SEND_DATA      = 0x24;
        private const byte COMMAND_RESET          = 0x25;
        private const byte COMMAND_SECTOR_ERASE   = 0x26;
        private const byte COMMAND_CRC32          = 0x27;
        private const byte COMMAND_GET_CHIP_ID    = 0x28;
        private const byte COMMAND_MEMORY_READ    = 0x2A;
        private const byte COMMAND_MEMORY_WRITE   = 0x2B;
        private const byte COMMAND_BANK_ERASE     = 0x2C;
        private const byte COMMAND_SET_CCFG       = 0x2D;

        private const ushort CONFIG_PAGE_OFFSET_ADDR = 0xC000;
        private const ushort CONFIG_OFFSET_ADDR = 0xCE00;
        private const ushort CONFIG_VERSION_OFFSET_ADDR = 0x0080;
        private const ushort CONFIG_TABLE_VERSION_OFFSET_ADDR = 0x0088;

        /// <summary>
        /// Flash addresses of the individual PS keys. Any of them can be passed as the key to
        /// SetPsKey, which downloads the given bytes to that address.
        /// </summary>
        public const ushort PSKEY_ADDR_HEADER               = 0xCE00;
        public const ushort PSKEY_ADDR_MODEL_TYPE           = 0xCE08;
        public const ushort PSKEY_ADDR_MIN_CONNECTIONS      = 0xCE0C;
        public const ushort PSKEY_ADDR_MAX_CONNECTIONS      = 0xCE0E;
        public const ushort PSKEY_ADDR_ADVERTISING_PACKET   = 0xCE10;
        public const ushort PSKEY_ADDR_SCAN_RESPONSE        = 0xCE30;
        public const ushort PSKEY_ADDR_ACCESSORY_NAME       = 0xCE50;
        public const ushort PSKEY_ADDR_SERIAL_NUMBER        = 0xCE70;
        public const ushort PSKEY_ADDR_MODEL_NUMBER         = 0xCE90;
        public const ushort PSKEY_ADDR_MANUFACTURER_NAME    = 0xCEB0;
        public const ushort PSKEY_ADDR_LIVE_PRIVATE_KEY     = 0xCED0;
        public const ushort PSKEY_ADDR_DETECTOR_PRIVATE_KEY = 0xCEE0;
        public const ushort PSKEY_ADDR_SMART_CORD_PRIVATE_KEY = 0xCEF0;
        public const ushort PSKEY_ADDR_RESERVED_FOR_FUTURE = 0xCF00;

        public const ushort PSKEY_ADDR_SCAN_RESPONSE_NAME_LEN = 0xCE39;
        public const ushort PSKEY_ADDR_SCAN_RESPONSE_NAME = 0xCE3B;
        #endregion

        private IntPtr dev;
        private bool open = false;
        internal API.UpdateCallback OnUpdate { get; set; }
        /// <summary>
        /// Maps each PS key address to its size in bytes, filled in by the constructor.
        /// </summary>
        private Dictionary<ushort, ushort> keys;

        public BluetoothLE(IntPtr device) : base(device)
        {
            this.dev = device;
            keys = new Dictionary<ushort,ushort>();
            // For example, the header entry is 32+8 = 40 bytes and the model-type entry is 2+4 =
            // 6. Dictionary.Add throws if the same address is listed twice.
            keys.Add(PSKEY_ADDR_HEADER, 32+8);
            keys.Add(PSKEY_ADDR_MODEL_TYPE, 2+4);
            keys.Add(PSKEY_ADDR_MIN_CONNECTIONS, 2);
            keys.Add(PSKEY_ADDR_MAX_CONNECTIONS, 2);
            keys.Add(PSKEY_ADDR_ADVERTISING_PACKET, 32);
            keys.Add(PSKEY_ADDR_SCAN_RESPONSE, 32);
            keys.Add(PSKEY_ADDR_ACCESSORY_NAME, 32);
            keys.Add(PSKEY_ADDR_SCAN_RESPONSE_NAME, 32);
            keys.Add(PSKEY_ADDR_SERIAL_NUMBER, 32);
            keys.Add(PSKEY_ADDR_MODEL_NUMBER, 32);
            keys.Add(PSKEY_ADDR_MANUFACTURER_NAME, 32);
            keys.Add(PSKEY_ADDR_LIVE_PRIVATE_KEY, 16+16);
            keys.Add(PSKEY_ADDR_DETECTOR_PRIVATE_KEY, 16);
            keys.Add(PSKEY_ADDR_SMART_CORD_PRIVATE_KEY, 16);
            keys.Add(PSKEY_ADDR_RESERVED_FOR_FUTURE, 64);

            // The one-byte name length has its own address, 0xCE39, two bytes before the
            // scan-response name at 0xCE3B.
            keys.Add(PSKEY_ADDR_SCAN_RESPONSE_NAME_LEN, 1);
        }
        /// <summary>
        /// The finalizer only clears the open flag through Close. Nothing native is released here.
        /// </summary>
        ~BluetoothLE()
        {
            Close();
        }
        #region Methods
        /// <summary>
        /// Returns true as soon as the link is usable, either because the bootloader already
        /// answers a ping or because the autobaud bytes could be written at the requested baud
        /// rate.
        /// </summary>
        public bool Open(uint baudrate = 57600)
        {
            byte[] autobaud = { (byte)0x55, (byte)0x55 };

            // If the ping succeeds, the current speed already works, so no baud setup or progress
            // callback happens.
            if (WriteCommand(COMMAND_PING, null, 0, 0))
            {
                open = true;
                return open;
            }

            if (this.OnUpdate != null)
            {
                OnUpdate(dev, API.UpdateOperation.Connecting, -1, -1);
            }
            UartSetBaudrate(baudrate);

            // Makes up to three attempts and stops at the first write the native layer reports as
            // sent. No reply is awaited, so open reflects only that the two bytes went out. If all
            // three writes fail, open keeps its previous value.
            for (int i = 0; i < 3; ++i)
            {
                if (UartWrite(autobaud, 2))
                {
                    open = true;
                    break;
                }
            }

            return open;
        }

        /// <summary>
        /// Only clears the open flag. The device handle and UART settings are left as they are.
        /// </summary>
        public void Close()
        {
            if (open)
            {
                open = false;
            }
        }

        /// <summary>
        /// A one-byte download: BeginDownload announces address addr with length 1, and SendData
        /// then sends the byte. Either step failing returns false.
        /// </summary>
        public bool WriteByte(byte data, uint addr)
        {
            byte[] buffer = { data };
            if (!BeginDownload(addr, 1))
            {
                return false;
            }
            if (!SendData(buffer, 0, 1))
            {
                return false;
            }
            return true;
        }

        public byte ReadByte(uint addr)
        {
            // The request is 6 bytes: the address packed big-endian by PackUInt, then bytes 4 and
            // 5 holding a count of 1 with a zero high byte. The same buffer is reused to receive
            // the reply.
            byte[] buffer = new byte[6];
            int responseLength = 0;
            PackUInt(buffer, 0, addr);
            buffer[4] = (byte)0;
            buffer[5] = (byte)1;
            if (WriteCommand(COMMAND_MEMORY_READ, buffer, 0, (uint)buffer.Length))
            {
                responseLength = UartRead(buffer, 1000);
                if (responseLength > 0)
                {
                    byte[] ack = { ACK };
                    UartWrite(ack, 1);
                    return buffer[0];
                }
            }
            // Reached when the request or the read fails, so a result of 0 cannot by itself be
            // told apart from a stored zero byte.
            return 0;
        }

        /// <summary>
        /// Writes data at the key's address as one download. data.Length must be at most
        /// MAX_PACKET_DATA, because SendData throws above that.
        /// </summary>
        public bool SetPsKey(ushort key, byte[] data, ushort store = 0)
        {
            uint length = (uint)data.Length;
            if (!BeginDownload(key, length))
            {
                return false;
            }
            if (!SendData(data, 0, length))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys whose GetPsKey call fails are left out of the result, but the progress count still
        /// advances for them. The callback gets the running count and keys.Length.
        /// </summary>
        public Dictionary<ushort, byte[]> ReadPsKeys(ushort[] keys, uint baudrate = 57600)
        {
            Dictionary<ushort, byte[]> values = new Dictionary<ushort,byte[]>();
            int count = 0;
            foreach (ushort key in keys)
            {
                byte[] data;
                if (GetPsKey(key, out data))
                {
                    values.Add(key, data);
                }
                if (this.OnUpdate != null)
                {
                    OnUpdate(dev, API.UpdateOperation.Reading, ++count, keys.Length);
                }
            }
            return values;
        }

        /// <summary>
        /// Builds the serial number from the serial-number key. Each byte is taken as a character,
        /// zero bytes are skipped, and reading stops once 8 characters are collected. For example,
        /// bytes '1','2',0,'3' produce "123". strSN is assigned only when the key is read
        /// successfully.
        /// </summary>
        public bool ReadSerialNumber(ref string strSN)
        {
            System.Text.StringBuilder serialNumber = new System.Text.StringBuilder(8);
            byte[] data;
            if (GetPsKey(PSKEY_ADDR_SERIAL_NUMBER, out data))
            {
                for (int i = 0; i < data.Length; ++i)
                {
                    char current = Convert.ToChar(data[i]);
                    if (current != '\0')
                    {
                        serialNumber.Append(current);
                    }
                    if (serialNumber.Length == 8)
                    {
                        break;
                    }
                }
                strSN = serialNumber.ToString();
                return true;
            }
            return false;
        }

        public bool EraseBLEConfig()
        {
            // Erases the flash sector at CONFIG_PAGE_OFFSET_ADDR through the same sector-erase
            // command used by Load.
            return EraseFlashSector(CONFIG_PAGE_OFFSET_ADDR);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Sends the status query and reads up to 256 bytes with a 1000 ms wait. Only the first
        /// byte is used: it is acknowledged with ACK and cast to CommandStatus. A failed send or an
        /// empty read yields NoResponse.
        /// </summary>
        public CommandStatus GetCommandStatus()
        {
            byte[] buffer = new byte[256];
            int responseLength = 0;

            if (WriteCommand(COMMAND_GET_STATUS, null, 0, 0))
            {
                responseLength = UartRead(buffer, 1000);
                if (responseLength > 0)
                {
                    byte[] ack = { ACK };
                    UartWrite(ack, 1);
                    return (BluetoothLE.CommandStatus)buffer[0];
                }
            }
            return CommandStatus.NoResponse;
        }

        /// <summary>
        /// The sector address is sent as 4 big-endian bytes. Success requires both the command
        /// write and a Success status afterwards.
        /// </summary>
        public bool EraseFlashSector(uint address)
        {
            byte[] buffer = new byte[4];
            PackUInt(buffer, 0, address);
            if (WriteCommand(COMMAND_SECTOR_ERASE, buffer, 0, 4))
            {
                return GetCommandStatus() == CommandStatus.Success;
            }
            return false;
        }

        /// <summary>
        /// Opens the link first, then issues the bank erase with no payload and checks the status.
        /// Both steps must succeed for a true result.
        /// </summary>
        public bool BankErase(uint baudrate = 57600)
        {
            if (!Open(baudrate))
            {
                return false;
            }

            if (WriteCommand(COMMAND_BANK_ERASE, null, 0, 0))
            {
                return GetCommandStatus() == CommandStatus.Success;
            }
            return false;
        }

        /// <summary>
        /// The payload is the address followed by the length, each packed big-endian. For example,
        /// address 0xCE70 with length 32 gives 00 00 CE 70 00 00 00 20. A Success status is
        /// required before any SendData.
        /// </summary>
        public bool BeginDownload(uint address, uint length)
        {
            byte[] buffer = new byte[8];
            PackUInt(buffer, 0, address);
            PackUInt(buffer, 4, length);
            if (WriteCommand(COMMAND_DOWNLOAD, buffer, 0, (uint)buffer.Length))
            {
                return GetCommandStatus() == CommandStatus.Success;
            }
            return false;
        }

        public bool SendData(byte[] data, uint offset, uint length)
        {
            // Throws before anything is sent, so a too-large call leaves the device untouched.
            if (length > MAX_PACKET_DATA)
            {
                throw new Exception("Packet data is too big");
            }
            if (WriteCommand(COMMAND_SEND_DATA, data, offset, length))
            {
                return GetCommandStatus() == CommandStatus.Success;
            }
            return false;
        }

        /// <summary>
        /// Reads the Bluetooth flash, starting from a given address.
        /// </summary>
        public bool Read(uint address, byte[] data, int length, uint baudrate = 57600)
        {
            // Receives each block's reply. The buffer is sized 256, which covers the largest block
            // of MAX_PACKET_DATA bytes.
            byte[] buffer = new byte[256];
            int l = length;
            int numRead = 0;

            if (!Open(baudrate))
            {
                return false;
            }

            while(l > 0)
            {
                // Splits the read into blocks of at most 252 bytes. For example, length 600 gives
                // blocks of 252, 252 and 96 at address, address+252 and address+504.
                int blocklen = Math.Min(l, MAX_PACKET_DATA);
                PackUInt(buffer, 0, address);

                buffer[4] = (byte)0;
                buffer[5] = (byte)blocklen;

                if (WriteCommand(COMMAND_MEMORY_READ, buffer, 0, 6))
                {
                    int responseLength = UartRead(buffer, 1000);
                    // A reply shorter than the block aborts the whole read with false. Bytes
                    // already copied into data stay there.
                    if (responseLength >= blocklen)
                    {
                        byte[] ack = { ACK };
                        UartWrite(ack, 1);
                        Buffer.BlockCopy(buffer, 0, data, numRead, blocklen);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                if (this.OnUpdate != null)
                {
                    // Reports the start address of the block just read, not a byte count, together
                    // with the total length.
                    OnUpdate(dev, API.UpdateOperation.Reading, (int)address, length);
                }
                address += (uint)blocklen;
                numRead += blocklen;
                l -= blocklen;
            }
            return true;
        }

        /// <summary>
        /// Loads the contents of an Intel HEX image file into the Bluetooth flash.
        /// </summary>
        public bool Load(string dfuFilename, uint baudrate = 57600)
        {
            // Reads the whole file into IntelHex before opening the link. GetData then returns the
            // image as one array that starts at MinAddress.
            IntelHex hex = new IntelHex(255);
            Stream stream = new FileStream(dfuFilename, FileMode.Open);
            hex.Parse(stream);
            stream.Close();

            byte[] data = hex.GetData(hex.MinAddress, hex.MaxAddress);
            uint currAddr = hex.MinAddress;
            int totalBytes = (int)(hex.MaxAddress - hex.MinAddress);
            int totalSize = 0;

            if (!Open(baudrate))
            {
                return false;
            }

            // Erases 4096-byte steps from MinAddress while below MaxAddress. For example, Min 0
            // and Max 10000 erase at 0, 4096 and 8192, so the last step covers bytes past the
            // image end.
            while (currAddr < hex.MaxAddress)
            {
                if (!EraseFlashSector(currAddr))
                {
                    return false;
                }
                if (this.OnUpdate != null)
                {
                    OnUpdate(dev, API.UpdateOperation.Erasing, (int)currAddr, totalBytes);
                }
                currAddr += 4096;
                totalSize += 4096;
            }

            currAddr = hex.MinAddress;
            uint remainingBytes = hex.MaxAddress - hex.MinAddress;
            uint dataLength = 0;
            int size = 0;
            // The second argument is the image's byte count.
            if (!BeginDownload(currAddr, hex.MaxAddress - hex.MinAddress))
            {
                return false;
            }

            while (remainingBytes > 0)
            {
                // Sends chunks of at most 252 bytes. For example, 10000 bytes are sent as 39 full
                // chunks (9828 bytes) followed by one chunk of 172.
                dataLength = Math.Min(remainingBytes, MAX_PACKET_DATA);
                // The offset into data is taken relative to MinAddress, where data starts.
                if (!SendData(data, currAddr - hex.MinAddress, dataLength))
                {
                    return false;
                }
                currAddr += dataLength;
                remainingBytes -= dataLength;
                size += (int)dataLength;
                if (this.OnUpdate != null)
                {
                    // Writing progress is the cumulative number of bytes sent, measured against
                    // totalBytes.
                    OnUpdate(dev, API.UpdateOperation.Writing, size, totalBytes);
                }

            }
            return true;
        }

        /// <summary>
        /// Same erase, download and send sequence as the file overload, but the HEX text comes from
        /// memory. Each failure point maps to its own code: Open and BeginDownload give FAILED, a
        /// sector erase gives FAIL_ERASE, and a data packet gives FAIL_WRITE.
        /// </summary>
        public ERROR_CODES Load(byte[] data, uint baudrate = 57600)
        {
            IntelHex hex = new IntelHex(255);
            hex.Parse(new MemoryStream(data));
            byte[] buffer = hex.GetData(hex.MinAddress, hex.MaxAddress);
            uint currAddr = hex.MinAddress;
            int totalBytes = (int)(hex.MaxAddress - hex.MinAddress);
            int totalSize = 0;

            if (!Open(baudrate))
            {
                return ERROR_CODES.FAILED;
            }

            while (currAddr < hex.MaxAddress)
            {
                if (!EraseFlashSector(currAddr))
                {
                    return ERROR_CODES.FAIL_ERASE;
                }
                if (this.OnUpdate != null)
                {
                    OnUpdate(dev, API.UpdateOperation.Erasing, (int)currAddr, totalBytes);
                }
                currAddr += 4096;
                totalSize += 4096;
            }

            currAddr = hex.MinAddress;
            uint remainingBytes = hex.MaxAddress - hex.MinAddress;
            uint dataLength = 0;
            int size = 0;
            if (!BeginDownload(currAddr, hex.MaxAddress - hex.MinAddress))
            {
                return ERROR_CODES.FAILED;
            }

            while (remainingBytes > 0)
            {
                dataLength = Math.Min(remainingBytes, MAX_PACKET_DATA);
                // Offsets into buffer are relative to MinAddress, matching where GetData's array
                // begins.
                if (!SendData(buffer, currAddr - hex.MinAddress, dataLength))
                {
                    return ERROR_CODES.FAIL_WRITE;
                }
                currAddr += dataLength;
                remainingBytes -= dataLength;
                size += (int)dataLength;
                if (this.OnUpdate != null)
                {
                    OnUpdate(dev, API.UpdateOperation.Writing, size, totalBytes);
                }

            }
            return ERROR_CODES.OK;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Writes value most-significant byte first. For example, 0x0000CE08 becomes 00 00 CE 08 at
        /// buffer[offset..offset+3].
        /// </summary>
        private void PackUInt(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)((value >> 24) & 0xFF);
            buffer[offset + 1] = (byte)((value >> 16) & 0xFF);
            buffer[offset + 2] = (byte)((value >> 8) & 0xFF);
            buffer[offset + 3] = (byte)(value & 0xFF);
        }

        /// <summary>
        /// Inverse of PackUInt: it reads four bytes most-significant first, so 00 00 CE 08 gives
        /// 0xCE08.
        /// </summary>
        private uint UnpackUInt(byte[] buffer, int offset)
        {
            return ((uint)buffer[offset] << 24) |
                ((uint)buffer[offset + 1] << 16) |
                ((uint)buffer[offset + 2] << 8) |
                (uint)buffer[offset + 3];
        }

        #endregion
    }
}
