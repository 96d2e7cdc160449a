/*
 * Represents a BCCMD message as five little-endian 16-bit header words (type, length, sequence
 * number, variable id and status) followed by a payload. The public constructor builds outgoing
 * messages and stamps each one with the next value of a static sequence counter, which Reset
 * returns to zero. Parse rebuilds a message from received bytes, and ToByteArray writes it back
 * out; both rely on PackU16 and UnpackU16 for the byte order. Length is counted in 16-bit words,
 * not bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
    class BCCMD
    {
        public const int CHANNEL  = 2;

        public const UInt16 GETREQ  = 0;
        public const UInt16 GETRESP = 1;
        public const UInt16 SETREQ  = 2;
        /// <summary>
        /// These underscore names are aliases with identical values, so either spelling compares
        /// equal.
        /// </summary>
        public const UInt16 GET_REQ  = GETREQ;
        public const UInt16 GET_RESP = GETRESP;
        public const UInt16 SET_REQ  = SETREQ;

        // Status word of a response (the CSR BCCMD status codes)
        public const UInt16 STATUS_SUCCESS           = 0;
        public const UInt16 STATUS_NO_SUCH_VARID     = 1;
        public const UInt16 STATUS_TOO_BIG           = 2;
        public const UInt16 STATUS_NO_VALUE          = 3;
        public const UInt16 STATUS_BAD_REQ           = 4;
        public const UInt16 STATUS_NO_ACCESS         = 5;
        public const UInt16 STATUS_READ_ONLY         = 6;
        public const UInt16 STATUS_WRITE_ONLY        = 7;
        public const UInt16 STATUS_ERROR             = 8;
        public const UInt16 STATUS_PERMISSION_DENIED = 9;

        public UInt16 Type { get; private set; }
        public UInt16 Length { get; private set; }
        public UInt16 SeqNo { get; private set; }
        public UInt16 Varid { get; private set; }
        public UInt16 Status { get; private set; }
        public byte[] Payload { get; private set; }

        /// <summary>
        /// Used only by Parse, which sets each property itself.
        /// </summary>
        private BCCMD() { }

        /// <summary>
        /// One counter is shared by every instance. As a UInt16 it wraps from 65535 back to 0 when
        /// incremented.
        /// </summary>
        static UInt16 seqNo = 0;

        public static void Reset()
        {
            seqNo = 0;
        }

        /// <summary>
        /// A null payload becomes eight zero bytes with Length 9, the same size that the floor
        /// gives to short payloads.
        /// </summary>
        public BCCMD(UInt16 type, UInt16 varid, byte[] payload)
        {
            Type  = type;
            Varid = varid;
            SeqNo = seqNo++;

            if(payload != null) 
            {
                Payload = payload;
                // Length counts 16-bit words: 5 header words plus the payload, rounded up for
                // odd byte counts. A 4-byte payload gives (10+4)/2 = 7, raised to the floor of 9.
                Length = (UInt16)((10 + payload.Length + 1)/2); // Length is in 16 bit words, not bytes
                if(Length < 9) Length = 9;
            }
            else 
            {
                Payload = new byte[8];
                Length = 9;
            }

            Status = 0;
        }


        /// <summary>
        /// Returns null for buffers under 18 bytes (a 9-word message), for a Length below 5, or for
        /// a Length that claims more words than the buffer holds. For example, Length 9 in a
        /// 20-byte buffer copies (9-5)*2 = 8 payload bytes from offset 10 and ignores the last two
        /// bytes.
        /// </summary>
        public static BCCMD Parse(byte[] packet)
        {
            if(packet.Length < 18)
                return null;

            BCCMD bccmd = new BCCMD();

            bccmd.Type = UnpackU16(packet, 0);
            bccmd.Length = UnpackU16(packet, 2);
            bccmd.SeqNo = UnpackU16(packet, 4);
            bccmd.Varid = UnpackU16(packet, 6);
            bccmd.Status = UnpackU16(packet, 8);
            if(bccmd.Length < 5 || 10 + (bccmd.Length - 5)*2 > packet.Length)
                return null;
            bccmd.Payload = new byte[(bccmd.Length - 5)*2];
            Array.Copy(packet, 10, bccmd.Payload, 0, bccmd.Payload.Length);
            
            return bccmd;
        }

        /// <summary>
        /// Allocates Length*2 bytes. Payload fits in the space after the 10-byte header for both
        /// constructed and parsed messages, and any bytes it does not fill stay zero as padding.
        /// </summary>
        public byte[] ToByteArray()
        {
            byte[] buffer = new byte[this.Length*2];

            PackU16(this.Type, buffer, 0);
            PackU16(this.Length, buffer, 2);
            PackU16(this.SeqNo, buffer, 4);
            PackU16(this.Varid, buffer, 6);
            PackU16(this.Status, buffer, 8);
            Payload.CopyTo(buffer, 10);

            return buffer;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Type: {0} Length: {1} SeqNo: {2} Varid: {3} Status: {4} Payload: ", Type, Length, SeqNo, Varid, Status);
            for(int i = 0; i < Payload.Length; i++)
            {
                sb.AppendFormat("[{0:X2}]", Payload[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the value little-endian, so 0x1234 becomes the bytes 34 12.
        /// </summary>
        public static void PackU16(UInt16 value, byte[] buffer, int index)
        {
            buffer[index + 0] = (byte)((value     ) & 0xff);    // LSB
            buffer[index + 1] = (byte)((value >> 8) & 0xff);    // MSB
        }

        /// <summary>
        /// Writes the high 16-bit word first and then the low word, each low byte first. For
        /// example, 0x12345678 becomes the bytes 34 12 78 56.
        /// </summary>
        public static void PackU32(UInt32 value, byte[] buffer, int index)
        {
            buffer[index + 0] = (byte)((value >> 16) & 0xff);
            buffer[index + 1] = (byte)((value >> 24) & 0xff);
            buffer[index + 2] = (byte)((value) & 0xff);       
            buffer[index + 3] = (byte)((value >> 8) & 0xff);    
        }

        /// <summary>
        /// Inverse of PackU16; index + 1 must lie within the buffer.
        /// </summary>
        public static UInt16 UnpackU16(byte[] buffer, int index)
        {
            return ((UInt16)(
                     (((UInt16)buffer[index + 0])      ) |
                     (((UInt16)buffer[index + 1]) <<  8)));
        }    
    }
}
