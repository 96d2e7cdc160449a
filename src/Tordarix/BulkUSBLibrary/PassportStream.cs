/*
 * Wraps a WinUSB bulk stream with framed, optionally encrypted command packets for a device that
 * must be unlocked by a challenge-response exchange over vendor control transfers. Open runs
 * Unlock, which turns the device challenge and the serial number into the session key held in
 * encryptKey. WritePacket and ReceiveResponsePacket then frame data as marker, big-endian length,
 * payload and big-endian CRC. Encrypt and Decrypt use that key on 8-byte blocks, so encrypted
 * packets only make sense after a successful Unlock. Writes and reads share one frame buffer
 * field.
 */
using System;

namespace Tordarix.BulkUSBLibrary
{
    public class PassportStream : WinUsbStream
    {
        //Major packet identifiers
        internal const byte SOH     = 0x01;
        internal const byte ENQ     = 0x05;
        internal const byte ACK     = 0x06;
        internal const byte DLE     = 0x10;
        internal const byte NAK     = 0x15;

        /// <summary>
        /// Frame overhead: three header bytes plus two CRC bytes.
        /// </summary>
        internal const int  MIN_PACKET      = 5;
        internal const int  MAX_PACKET      = 1048;
        internal const int  MAX_PACKET_DATA = 1024;

        /// <summary>
        /// Shared by WritePacket and ReceiveResponsePacket, so a frame is built or parsed in place
        /// and overwritten by the next call.
        /// </summary>
        private byte[] buffer = new byte[MAX_PACKET];
        /// <summary>
        /// Session key: set by Unlock and read by Encrypt and Decrypt.
        /// </summary>
        uint[] encryptKey = new uint[4];

        byte mainInPipe;
        byte mainOutPipe;
        int lastReadTimeout;
        /// <summary>
        /// lastReadTimeout starts at 0 and this at 100; the constructor applies both so the cached
        /// values match the pipes.
        /// </summary>
        int lastWriteTimeout = 100;

        public bool TestMode
        {
            get;
            private set;
        }

        public PassportStream(string devicePath)
        : base(devicePath)
        {
            // The first pipe id is used for reading and the second for writing.
            mainInPipe = PipeIds[0];
            mainOutPipe = PipeIds[1];

            // Any pipe beyond the first two turns on TestMode.
            if (PipeIds.Length > 2)
                TestMode = true;

            SetReadTimeOut(mainInPipe, lastReadTimeout);
            SetWriteTimeOut(mainOutPipe, lastWriteTimeout);
        }

        /// <summary>
        /// Returns true at once if the device already reports itself unlocked, and then encryptKey
        /// is not recomputed.
        /// </summary>
        public bool Open()
        {
            return Unlock();
        }

        public void Close()
        {
            Lock();
        }

        /// <summary>
        /// Frame written: [SOH or DLE][length hi][length lo][payload][CRC hi][CRC lo]. With cmd
        /// plus 3 data bytes, an encrypted payload is padded to 8 and 13 bytes go out, while a
        /// plain one stays at 4 and 9 bytes go out.
        /// </summary>
        public void WritePacket(byte cmd, byte[] data, bool encrypted = true)
        {
            if (encrypted)
                buffer[0] = SOH;
            else
                buffer[0] = DLE;

            int sizeResult;
            byte[] packet;

            // Do this give USB a command AND data
            if (data != null)
            {
                // Prepair the packet for send
                sizeResult = data.Length + 1; //+1 for the cmd
                packet = new byte[sizeResult];
                packet[0] = cmd; // plug in the command
                Array.Copy(data, 0, packet, 1, data.Length); // copy in the data
            }
            else // Just give USB a command
            {
                // Prepair the packet for send
                sizeResult = 1; //+1 for the cmd           
                packet = new byte[sizeResult];
                packet[0] = cmd; // plug in the command
            }

            if (encrypted)
            {
                Encrypt(ref packet);
                // Encryption rounds the payload up to a multiple of 8, so the length must be taken
                // again.
                sizeResult = packet.Length;
            }

            // Copy data into buffer at index 3
            Array.Copy(packet, 0, buffer, 3, sizeResult);

            // Put two bytes into sizeResult and put them into the buffer
            buffer[1] = (byte)(sizeResult >> 8);
            // The payload must fit in MAX_PACKET - MIN_PACKET = 1043 bytes, or the copies into
            // buffer throw.
            buffer[2] = (byte)(sizeResult >> 0);

            // The CRC covers the payload as sent, after any encryption, and not the header.
            ushort crc = CRC16_Boot.CalculateCRC(buffer, 3, sizeResult);
            buffer[3 + sizeResult] = (byte)(crc >> 8);
            buffer[4 + sizeResult] = (byte)(crc >> 0);


            lock (this)
            {
                // Only the pipe write is locked; the frame was already built in the shared buffer
                // before this point.
                Write(mainOutPipe, buffer, 0, MIN_PACKET + sizeResult);
            }
        }

        /// <summary>
        /// Receives response data
        /// </summary>
        /// <param name="response"></param>
        /// <param name="timeout"></param>
        /// <returns>True if valid data was received</returns>
        public bool ReceiveResponsePacket(ref byte[] response, int timeout = 3000)
        {
            int requested = 0;
            int responseSize = 0;
            int elapsed = 0;

            elapsed = Environment.TickCount;

            // Goes through the property, so the pipe timeout is reset only when the value changes.
            ReadTimeout = timeout;

            // A zero-byte read, as on a timeout, counts as no packet.
            requested = Read(mainInPipe, buffer); // returns amount of bytes read
            if(requested == 0)
            {
                return false;
            }

            // Test for a valid packet
            try
            {
                if (buffer[0] == SOH || buffer[0] == DLE)
                {
                    // The length is read big-endian, as WritePacket writes it.
                    responseSize = (ushort)((buffer[1] << 8) | (buffer[2] << 0));

                    response = new byte[responseSize];
                    // A length beyond what the buffer holds throws here, and the catch turns that
                    // into false.
                    Array.Copy(buffer, 3, response, 0, responseSize);

                    // The CRC is computed over the payload as received, before decryption,
                    // matching how WritePacket computes it.
                    ushort crc_calc = CRC16_Boot.CalculateCRC(response);

                    if (buffer[0] == SOH)
                    {
                        // Decrypt throws if the length is not a multiple of 8, and that also ends
                        // in false.
                        Decrypt(ref response);
                    }

                    // response has already been replaced by this point, so the caller's array
                    // changes even when the CRC check then fails.
                    ushort crc_recv = (ushort)((buffer[responseSize + 3] << 8) | (buffer[responseSize + 4] << 0));

                    if(crc_calc != crc_recv)
                    {
                        return false; 
                    }

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Userland passphrase unlock
        /// </summary>
        /// <returns></returns>
        protected bool Unlock()
        {
            // Skips the handshake if the device already reports itself unlocked.
            if (Unlocked)
                return true;

            // Prepair the buffer to get the challange
            byte[] buffer = new byte[8];

            WINUSB_SETUP_PACKET packet = new WINUSB_SETUP_PACKET();
            uint responseSize = 0;
        
            // Make sure the deafult values are correct
            packet.RequestType = (byte)(0xC1);
            // Device-to-host vendor request 1 reads the 8-byte challenge as two 32-bit words in
            // machine byte order.
            packet.Request = 1;
            packet.Index = 0;
            packet.Value = 0;
            packet.Length = (ushort)buffer.Length;

            uint[] challenge = new uint[2];

           

            // Get the challenge
            if (WinUsb_ControlTransfer(winUsbHandle, packet, buffer, (uint)buffer.Length, ref responseSize, IntPtr.Zero))
            {
                
                challenge[0] = BitConverter.ToUInt32(buffer, 0);
                challenge[1] = BitConverter.ToUInt32(buffer, 4);
            }
            else
            {
                return false;
            }


            // Make a new response buffer
            uint[] response = new uint[4];

            // Queue it up with the serial number
            if (SerialNumber != null && SerialNumber != string.Empty)
            {
                // The serial number must come to exactly 16 UTF-16 bytes, that is 8 characters, to
                // fill four key words; any other length fails the unlock.
                byte[] serial = System.Text.Encoding.Unicode.GetBytes(SerialNumber);

                if (serial.Length != 16)
                {
                     return false;
                }

                response[0] = BitConverter.ToUInt32(serial,  0);
                response[1] = BitConverter.ToUInt32(serial,  4);
                response[2] = BitConverter.ToUInt32(serial,  8);
                response[3] = BitConverter.ToUInt32(serial, 12);
            }
            else
            {
                // With no serial number, all four words are set to all ones.
                response[0] = UInt32.MaxValue;
                response[1] = UInt32.MaxValue;
                response[2] = UInt32.MaxValue;
                response[3] = UInt32.MaxValue;
            }

            // The two challenge words, followed by two zero words, become the data that the
            // serial-derived words are applied to.
            encryptKey = new uint[4] { (challenge[0]), (challenge[1]), 0, 0 };

            // encryptKey is passed by ref as the data and response as the key; only its first two
            // words are sent back below.
            XTEA.Encrypt(35, ref encryptKey, response);

            // Making a 2 step response this time
            byte[] responseByte = new byte[8];
            // The two result words go out least significant byte first.
            responseByte[0] = (byte)(encryptKey[0]);
            responseByte[1] = (byte)(encryptKey[0] >>  8);
            responseByte[2] = (byte)(encryptKey[0] >> 16);
            responseByte[3] = (byte)(encryptKey[0] >> 24);
            responseByte[4] = (byte)(encryptKey[1]);
            responseByte[5] = (byte)(encryptKey[1] >>  8);
            responseByte[6] = (byte)(encryptKey[1] >> 16);
            responseByte[7] = (byte)(encryptKey[1] >> 24);

            // Queue it up to send
            packet = new WINUSB_SETUP_PACKET();
            // Host-to-device vendor request 2 carries the 8-byte answer.
            packet.RequestType = 0x41;
            packet.Request = 0x02;
            packet.Index = 0;
            packet.Value = 0;
            packet.Length = (ushort)(responseByte.Length);

            // Send response
            if (WinUsb_ControlTransfer(winUsbHandle, packet, responseByte, (uint)responseByte.Length, ref responseSize, IntPtr.Zero))
            {
                // Rolling key
                XTEA.Encrypt(35, ref encryptKey, response);
                // After the answer is accepted, encryptKey is transformed again, its first two
                // words are copied into the last two, and it is transformed once more to give the
                // four-word session key.
                encryptKey[2] = encryptKey[0];
                encryptKey[3] = encryptKey[1];
                XTEA.Encrypt(35, ref encryptKey, response);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Host-to-device vendor request 4 with no data stage; the result is only whether the
        /// transfer succeeded.
        /// </summary>
        protected bool Lock()
        {
            WINUSB_SETUP_PACKET input = new WINUSB_SETUP_PACKET();
            uint received = 0;

            input.RequestType = (byte)(0x41);
            input.Request = 0x04;
            input.Index = 0;
            input.Value = 0;
            input.Length = 0;

            return WinUsb_ControlTransfer(winUsbHandle, input, null, 0, ref received, IntPtr.Zero);
        }

        protected bool Unlocked
        {
            get
            {
                WINUSB_SETUP_PACKET packet = new WINUSB_SETUP_PACKET();
                byte[] response = new byte[1];
                uint responseSize = 0;

                packet.RequestType = (byte)(0xC1);
                packet.Request = 3;
                packet.Index = 0;
                packet.Value = 0;
                packet.Length = 1;

                if (WinUsb_ControlTransfer(winUsbHandle, packet, response, 1, ref responseSize, IntPtr.Zero))
                {
                    // Unlocked only if the transfer succeeds and the single status byte is exactly
                    // 1.
                    if (response[0] != 1) return false;

                    return true;
                }

                return false;
            }
        }

        public int ReadTimeout
        {
            get { return lastReadTimeout; }
            set
            {
                // The cached value avoids reapplying an unchanged timeout to the pipe.
                if (value != lastReadTimeout)
                {
                    lastReadTimeout = value;
                    SetReadTimeOut(mainInPipe, value);
                }
            }
        }
        public int WriteTimeout
        {
            get { return lastWriteTimeout; }
            set
            {
                if (value != lastWriteTimeout)
                {
                    lastWriteTimeout = value;
                    SetWriteTimeOut(mainOutPipe, value);
                }
            }
        }

        /// <summary>
        /// Splits the packet into 8-byte blocks and zero-pads the last one. Nine bytes give one
        /// full block plus one padded block, 16 bytes out; exactly 8 bytes skip the loop and are
        /// handled as the last block, 8 bytes out.
        /// </summary>
        protected void Encrypt(ref byte[] packet)
        {
            int remaining = packet.Length;
            int offset = 0;
            uint[] blob = new uint[2]; // Holds raw packet before encryption

            System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

            // While there is an 8-block size of data to encrypt
            while (remaining > 8)
            {
                // Each block is read as two 32-bit words in machine byte order and written back
                // the same way.
                blob[0] = BitConverter.ToUInt32(packet, offset + 0);
                blob[1] = BitConverter.ToUInt32(packet, offset + 4);

                XTEA.Encrypt(35, ref blob, encryptKey);

                buffer.AddRange(BitConverter.GetBytes(blob[0]));
                buffer.AddRange(BitConverter.GetBytes(blob[1]));

                offset += 8;
                remaining -= 8;
            }

            // Need to encrypt last one
            if (remaining > 0)
            {
                byte[] lastBlock = new byte[8];
                Array.Copy(packet, offset, lastBlock, 0, remaining);

                blob[0] = BitConverter.ToUInt32(lastBlock, 0);
                blob[1] = BitConverter.ToUInt32(lastBlock, 4);

                XTEA.Encrypt(35, ref blob, encryptKey);

                buffer.AddRange(BitConverter.GetBytes(blob[0]));
                buffer.AddRange(BitConverter.GetBytes(blob[1]));
            }

            // The caller's array is replaced by the padded ciphertext.
            packet = buffer.ToArray();
        }

        protected void Decrypt(ref byte[] packet)
        {
            uint[] blob = new uint[2];

            System.Collections.Generic.List<byte> buffer = new System.Collections.Generic.List<byte>();

            // make sure it's block aligned
            if ((packet.Length % 8) != 0)
            {
                // Frames produced by Encrypt are always whole blocks, so any other length is
                // rejected.
                throw new Exception("Packet must be a multiple of 8 bytes");
            }

            // for each chunk of block in packet, decrypt and append
            for (int offset = 0; offset < packet.Length; offset += 8)
            {
                // Padding is kept, so the output is as long as the input, with any zero fill left
                // at the end.
                blob[0] = BitConverter.ToUInt32(packet, offset + 0);
                blob[1] = BitConverter.ToUInt32(packet, offset + 4);

                XTEA.Decrypt(35, ref blob, encryptKey);

                buffer.AddRange(BitConverter.GetBytes(blob[0]));
                buffer.AddRange(BitConverter.GetBytes(blob[1]));
            }

            packet = buffer.ToArray();
        }
    }
}
