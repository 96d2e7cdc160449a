/*
 * Encodes and decodes BCSP packets. Each packet has a four-byte header followed by the payload and
 * a 16-bit CRC. The header holds the flag, ack and seq bits, a 4-bit channel, a 12-bit payload
 * length and a one-byte header checksum. Parse checks the header checksum, then the CRC if the
 * flag is set, and only then fills Ack, Seq and Channel. ToByteArray builds the same layout. Both
 * methods keep the running CRC in the crc field, so one instance must not encode and parse at the
 * same time. BcspChannel pairs the last received packet with a ManualResetEvent that starts
 * unsignalled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Tordarix.BulkUSBLibrary
{
    internal class BcspPacket
    {
        #region Member Variables

        // Bit masks for BCSP packet header field values
        const byte PROTOCOL_TYPE_RELIABLE = 0x80;

        // Bit masks for BCSP packet control
        const byte CRC_PRESENT = 0x40;

        /// <summary>
        /// Header byte 0 holds bit 7 reliable, bit 6 CRC present, bits 5-3 Ack and bits 2-0 Seq;
        /// Channel is the low nibble of byte 1.
        /// </summary>
        public byte Channel;
        public byte Ack;
        public byte Seq;
        public byte[] Payload;

        /// <summary>
        /// Running CRC shared by CrcInit, CrcUpdate and CrcGetBigEndian, which must be called in
        /// that order for each packet.
        /// </summary>
        private ushort crc;

        #endregion

        #region Properties

        public bool ProtocolTypeReliable
        {
            get;
            set;
        }

        public bool CrcPresent
        {
            get;
            set;
        }

        #endregion

        public bool Parse(byte[] packet, int length)
        {

            // A failed check returns false before any field is assigned, so values from an earlier
            // Parse remain on this instance.
            if (MakeChecksum(packet[0], packet[1], packet[2]) != packet[3])
            {
                Console.Error.WriteLine("BcspPacket.Parse(): Checksum failure on packet header");
                return false;
            }

            // The low four bits of the length come from the high nibble of byte 1, and the upper
            // eight bits come from byte 2. Example: byte 1 = 0x3C and byte 2 = 0x12 give 3 + 0x120
            // = 291 bytes.
            int payloadLength = ((packet[1] >> 4) & 0x0f) + (packet[2] << 4);
            Payload = new byte[payloadLength];

            // If the declared length exceeds the bytes received, Payload keeps its declared size
            // but stays zero-filled.
            if (payloadLength > 0 && payloadLength <= length - 4)
            {
                Array.Copy(packet, 4, Payload, 0, payloadLength);
            }

            if ((packet[0] & CRC_PRESENT) != 0)
            {
                CrcPresent = true;
                // Check checksum
                CrcInit();
                // The CRC covers every byte except the trailing two, which hold the CRC itself,
                // low byte first.
                for (ushort index = 0; index < length - 2; index++)
                    CrcUpdate(packet[index]);

                ushort packetCrc = (ushort)((packet[length - 2]) | (packet[length - 1] << 8));
                if (packetCrc != CrcGetBigEndian())
                {
                    Console.Out.WriteLine("BcspPacket.Parse(): Checksum failure on packet");
                    return false;
                }
            }

            ProtocolTypeReliable = (((packet[0] & PROTOCOL_TYPE_RELIABLE) == 0) ? false : true);
            Ack = (byte)((packet[0] & 0x38) >> 3);
            Seq = (byte)(packet[0] & 0x7);

            Channel = (byte)(packet[1] & 0x0f);
            return true;
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("Chan:{0} Rel:{1} ACK:{2} SEQ:{3} ",Channel,ProtocolTypeReliable,Ack,Seq);
            if (Payload.Length > 0)
            {
                str.Append("Payload: ");
                foreach(byte b in Payload)
                {
                    str.AppendFormat("[{0:X2}]", b);
                }
            }
            return str.ToString();
        }

        public byte[] ToByteArray()
        {
            int payloadLen = Payload.Length;

            byte[] packData = new byte[payloadLen + 6];
            
            // Unreliable packets carry no sequence number, so Seq is dropped. Example: reliable,
            // Ack 2, Seq 5 gives 0x80 | 0x10 | 0x05 = 0x95.
            if (ProtocolTypeReliable)
                packData[0] = (byte)(PROTOCOL_TYPE_RELIABLE | ((Ack & 0x7) << 3) | (Seq & 0x7));
            else
                packData[0] = (byte)((Ack & 0x7) << 3);

            // The CRC bytes are always appended and counted in the six extra bytes; this flag only
            // sets the header bit.
            if (CrcPresent)
                packData[0] |= CRC_PRESENT;

            packData[1] = (byte)(((payloadLen & 0x0F) << 4) | (Channel & 0x0F));
            packData[2] = (byte)((payloadLen & 0xFF0) >> 4);
            packData[3] = MakeChecksum(packData[0], packData[1], packData[2]);

            Payload.CopyTo(packData, 4);

            CrcInit();
            for (int index = 0; index < payloadLen + 4; index++)
                CrcUpdate(packData[index]);

            UInt16 checksum = CrcGetBigEndian();
            packData[4 + payloadLen] = (byte)checksum;
            packData[4 + payloadLen + 1] = (byte)(checksum >> 8);
            return packData;

        }

        // Maps to make_chk macro
        private byte MakeChecksum(byte i, byte ii, byte iii)
        {
            // The sum is taken as an int, complemented and truncated to a byte. Example: 0x10 +
            // 0x20 + 0x30 = 0x60 gives 0x9F.
            return (byte)~(i + ii + iii);
        }

        readonly UInt16[] crcTable = new UInt16[]
        {
         0x0000, 0x1081, 0x2102, 0x3183,
         0x4204, 0x5285, 0x6306, 0x7387,
         0x8408, 0x9489, 0xa50a, 0xb58b,
         0xc60c, 0xd68d, 0xe70e, 0xf78f
        };

        /// <summary>
        /// Reverses the bit order, so bit 0 becomes bit 15; for example 0x0001 becomes 0x8000.
        /// </summary>
        private UInt16 Rev16(UInt16 src)
        {
            UInt16 result = 0;

            for (int i = 0; i < 16; i++)
            {
                result <<= 1;
                result |= (UInt16)(src & 1);
                src >>= 1;
            }

            return result;
        }

        // Initialise the CRC.
        private void CrcInit()
        {
            crc = 0xffff;
        }

        // Update the CRC for transmitted and received data using the CCITT 16bit algorithm (X^16 + X^12 + X^5 + 1).
        private void CrcUpdate(byte data)
        {
            UInt16 value = crc;
            // Each byte is folded in as two nibbles, low nibble first. Each step shifts the CRC
            // right four bits and XORs the table entry picked by the CRC's low nibble XOR the data
            // nibble.
            value = (UInt16)((value >> 4) ^ crcTable[(value ^ data) & 0x0f]);
            value = (UInt16)((value >> 4) ^ crcTable[(value ^ (data >> 4)) & 0x0f]);
            crc = value;
        }

        // Return the BIG endian CRC.
        private UInt16 CrcGetBigEndian()
        {
            // BitConverter reads in host byte order, so on a little-endian host this returns the
            // reversed CRC byte-swapped. ToByteArray then writes its high byte first.
            UInt16 temp = Rev16(crc);
            byte[] bytes = new byte[2];
            bytes[0] = (byte)((temp >> 8) & 0xff);
            bytes[1] = (byte)(temp & 0xff);
            return BitConverter.ToUInt16(bytes, 0);
        }
    } // BcspPacket



    internal class BcspChannel
    {
        public BcspPacket received;
        public ManualResetEvent packetReady;

        ~BcspChannel()
        {
            packetReady = null;
        }

        public BcspChannel()
        {
            packetReady = new ManualResetEvent(false);
        }

        /// <summary>
        /// Clears both the signal and the stored packet, so a waiter cannot see a stale packet
        /// after a reset.
        /// </summary>
        public void Reset()
        {
            packetReady.Reset();
            received = null;
        }
    }

}
