/*
 * Decodes and encodes BCSP link packets made of a 4-byte header, a payload of up to 4095 bytes and
 * a 2-byte CRC trailer. Parse checks the header checksum, copies the payload, verifies the CRC
 * when the header flag says one is present, and then fills the header fields. ToByteArray builds
 * the same layout from the fields and appends a CRC. Both paths share the single crc field through
 * CrcInit, CrcUpdate and CrcGetBigEndian, which must run in that order, so one instance computes
 * only one CRC at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tordarix.BluetoothLE
{
    internal class BcspPacket
    {
        // BCSP packet header bits.  Each packet has 4-byte header.
            // Octet 0:    7    6    5    4    3    2    1    0
            //             ---------------------------------------
            //             |Rel |C   |    ACK Nr      | Sequence Nr|
            //             ---------------------------------------
            // Octet 1:    7    6    5    4    3    2    1    0
            //             ---------------------------------------
            //             | Payload length low four bits| Ch. Nr |
            //             ---------------------------------------
            // Octet 2:   11   10    9    8    7    6    5    4
            //            ----------------------------------------
            //            |         Payload length high 8 bits    |
            //            ----------------------------------------
            // Octet 3:    7    6    5    4    3    2    1    0
            //             ----------------------------------------
            //             |               Header Error Check     |
            //             ----------------------------------------
            // Header Error Check: one's complement of the 8 bit sum of octets 0,1,2
        private const byte PROTOCOL_TYPE_RELIABLE = 0x80;
        private const byte CRC_PRESENT = 0x40;

        /// <summary>
        /// These header fields are set only by a successful Parse or by the caller. Channel uses 4
        /// bits, and Ack and Seq use 3 bits each; ToByteArray masks each field to that width.
        /// </summary>
        public byte Channel;
        public byte Ack;
        public byte Seq;
        public byte[] Payload;
        public bool ProtocolTypeReliable { get; set; }
        public bool CrcPresent { get; set; }

        /// <summary>
        /// Expects packet to hold at least the 4 header bytes and length to count its valid bytes.
        /// Returns false after writing a console message when a check fails. After a CRC mismatch,
        /// Payload has already been replaced while Channel, Ack and Seq keep their old values.
        /// </summary>
        public bool Parse(byte[] packet, int length)
        {
            // Packet checksum
            if (this.MakeChecksum(packet[0], packet[1], packet[2]) != packet[3])
            {
                Console.Error.WriteLine("BcspPacket.Parse(): Checksum failure on packet header");
                return false;
            }

            // The low four bits come from the top nibble of octet 1 and the high eight from octet
            // 2. For example, octet 1 = 0x52 and octet 2 = 0x01 give 5 | 16 = 21 bytes.
            int payloadLength = ((packet[1] >> 4) & 0x000F) | (packet[2] << 4);
            Payload = new byte[payloadLength];

            // The copy runs only when the payload fits within the received length; otherwise
            // Payload is left as zeros of the declared length.
            if ((payloadLength > 0) && (payloadLength <= (length-4)))
                Array.Copy(packet, 4, Payload, 0, payloadLength);

            if ((packet[0] & CRC_PRESENT) != 0)
            {
                CrcPresent = true;
                // Data CRC
                this.CrcInit();
                // The CRC covers every byte except the last two, that is, the header plus the
                // payload. This is the same span that ToByteArray feeds into the CRC.
                for (UInt16 x = 0; x < (length-2); x++)
                {
                    this.CrcUpdate(packet[x]);
                }
                // The trailer is read low byte first, matching the order in which ToByteArray
                // writes it.
                UInt16 mycrc = (UInt16)(packet[length - 2] | (packet[length - 1] << 8));
                if (mycrc != this.CrcGetBigEndian())
                {
                    Console.Out.WriteLine("BcspPacket.Parse(): Checksum failure on packet");
                    return false;
                }
            }

            // Octet 0 holds the reliable flag in bit 7, Ack in bits 5-3 and Seq in bits 2-0. For
            // example, 0x9A decodes to reliable, Ack 3 and Seq 2.
            ProtocolTypeReliable = (packet[0] & PROTOCOL_TYPE_RELIABLE) != 0 ? true : false;
            Ack = (byte)((packet[0] & 0x38) >> 3);
            Seq = (byte)(packet[0] & 0x07);
            Channel = (byte)(packet[1] & 0x0f);

            return true;
        }

        /// <summary>
        /// Needs Payload to be set, since it reads Payload.Length.
        /// </summary>
        public override string ToString()
        {
            StringBuilder hdr = new StringBuilder();

            hdr.AppendFormat("Chan:{0} Rel:{1} ACK:{2} SEQ:{3} ", Channel, ProtocolTypeReliable, Ack, Seq);
            if (Payload.Length > 0)
            {
                hdr.Append("Payload: ");
                foreach (byte b in Payload)
                {
                    hdr.AppendFormat("[{0:X2}]", b);
                }
            }

            return hdr.ToString();
        }
        /// <summary>
        /// The result is payloadLength + 6 bytes long. Payload must be non-null, and lengths above
        /// 4095 lose their upper bits in the header.
        /// </summary>
        public byte[] ToByteArray()
        {
            int payloadLength = Payload.Length;

            byte[] newpacket = new byte[payloadLength + 6];

            // An unreliable packet carries no sequence number, so Seq is left out and only Ack is
            // encoded.
            if (ProtocolTypeReliable)
                newpacket[0] = (byte)(PROTOCOL_TYPE_RELIABLE | (((Ack & 0x07) << 3)) | (Seq & 0x07));
            else
                newpacket[0] = (byte)(((Ack & 0x07) << 3));

            if (CrcPresent) newpacket[0] |= CRC_PRESENT;

            // This inverts the length split in Parse. For example, 21 payload bytes on channel 2
            // give octet 1 = 0x52 and octet 2 = 0x01.
            newpacket[1] = (byte)(((payloadLength & 0x0f) << 4) | (Channel & 0x0f));
            newpacket[2] = (byte)((payloadLength & 0x0ff0) >> 4);

            // Runs only after octets 0-2 are final, including the CRC_PRESENT bit, because the
            // header checksum covers all three.
            newpacket[3] = MakeChecksum(newpacket[0], newpacket[1], newpacket[2]);   // packet checksum

            Payload.CopyTo(newpacket, 4);

            //packet.CRC checksum
            this.CrcInit();

            for (int x = 0; x < payloadLength + 4; x++)
            {
                this.CrcUpdate(newpacket[x]);
            }
            
            UInt16 crc16 = this.CrcGetBigEndian();
            newpacket[4 + payloadLength] = (byte)(crc16 & 0xff);   // packet chcksum (LSB)
            newpacket[4 + payloadLength + 1] = (byte)(crc16 >> 8);    // packet chcksum  (MSB)

            return newpacket;
        }

        /// <summary>
        /// This sixteen-entry table lets CrcUpdate process each byte as two 4-bit steps.
        /// </summary>
        readonly UInt16[] crcTable = new UInt16[] {
                0x0000, 0x1081, 0x2102, 0x3183, 0x4204, 0x5285, 0x6306, 0x7387, 0x8408, 0x9489, 0xa50a, 0xb58b, 0xc60c, 0xd68d, 0xe70e, 0xf78f
            };

        /// <summary>
        /// The sum is computed as an int and truncated, so it wraps modulo 256. For example, 0x80 +
        /// 0x90 + 0x01 = 0x111 has low byte 0x11, and its complement is 0xEE.
        /// </summary>
        private byte MakeChecksum(byte i, byte ii, byte iii)
        {
            return ((byte)~(i + ii + iii));
        }

        /// <summary>
        /// Reverses the bit order of a 16-bit value by shifting bits out of src from the bottom and
        /// into tmp from the top, so 0x0001 becomes 0x8000.
        /// </summary>
        private UInt16 Rev16(UInt16 src)
        {
            UInt16 tmp;

            tmp = 0;
            for (int i = 0; i < 16; i++)
            {
                tmp = (UInt16)(tmp << 1);
                tmp = (UInt16)(tmp | (UInt16)(src & (UInt16)0x0001));
                src = (UInt16)(src >> 1);
            }
            return tmp;
        }

        /// <summary>
        /// This running CRC register is shared by Parse and ToByteArray.
        /// </summary>
        UInt16 crc;

        private void CrcInit()
        {
            crc = 0xffff;
        }

        /// <summary>
        /// Folds in the low nibble of data first and then the high nibble, each step using one
        /// table lookup.
        /// </summary>
        private void CrcUpdate(byte data)
        {
            UInt16 _crc = this.crc;
            _crc = (UInt16)((_crc >> 4) ^ this.crcTable[(_crc ^ data) & (UInt16)0x000f]);
            _crc = (UInt16)((_crc >> 4) ^ this.crcTable[(_crc ^ (data >> 4)) & (UInt16)0x000f]);
            this.crc = _crc;
        }

        /// <summary>
        /// Bit-reverses the register and then reads its bytes back in swapped order through
        /// BitConverter. On a little-endian machine, a reversed value of 0x1234 is returned as
        /// 0x3412.
        /// </summary>
        private UInt16 CrcGetBigEndian()
        {
            UInt16 b;
            byte[] buffer = new byte[2];

            b = this.Rev16(this.crc);
            buffer[0] = (byte)((b >> 8) & 0xff);
            buffer[1] = (byte)(b & 0xff);

            return BitConverter.ToUInt16(buffer, 0);
        }
    }
}
