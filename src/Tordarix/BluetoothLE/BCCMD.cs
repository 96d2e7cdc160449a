namespace Tordarix.BluetoothLE
{
   using System;
   using System.Text;
   
   internal class BCCMD
   {
      /// <summary>
      /// The GATT channel prefix.
      /// </summary>
      public const int CHANNEL = 2;
      
      /// <summary>
      /// Request for current value.
      /// </summary>
      public const UInt16 GETREQ = 0x0;
      
      /// <summary>
      /// Response to a GETREQ.
      /// </summary>
      public const UInt16 GETRESP = 0x1;

      /// <summary>
      /// Request to assign a new value to a configuration parameter.
      /// </summary>
      public const UInt16 SETREQ = 0x2;

      private static UInt16 seqNo = 0;
      
      public UInt16 Type { get; private set; }
      public UInt16 Length { get; private set; }
      public UInt16 SeqNo { get; private set; }
      public UInt16 Varid { get; private set; }
      public UInt16 Status { get; private set; }
      public byte[] Payload { get; private set; }

      private BCCMD()
      {
      }

      /// <summary>
      /// Reset the sequence number counter.
      /// </summary>
      public static void Reset()
      {
         BCCMD.seqNo = 0;
      }

      /// <summary>
      /// BCCMD message constructor.
      /// </summary>
      /// <param name="type">The message type.</param>
      /// <param name="varid">The variable ID.</param>
      /// <param name="payload">The message payload.</param>
      public BCCMD(UInt16 type, UInt16 varid, byte[] payload)
      {
         this.Type = type;
         this.Varid = varid;
         // The counter is shared by all instances and wraps from 65535 to 0; it is not
         // synchronised, so concurrent construction can repeat a number.
         this.SeqNo = BCCMD.seqNo++;

         if (payload != null)
         {
            this.Payload = payload;
            // Length counts 16-bit words and includes the 10-byte header, so a 6-byte payload
            // gives (10+6)/2 = 8, raised to 9. An odd payload length rounds up so ToByteArray
            // has room for the last byte.
            this.Length = (UInt16)((10 + payload.Length + 1) / 2);
            if (this.Length < 9)
            {
               // Nine words is 18 bytes: the 10-byte header plus 8 payload bytes, the same size
               // produced when no payload is given.
               this.Length = 9;  // minimum length
            }
         }
         else
         {
            // With no payload, eight zero bytes fill out the minimum 18-byte packet.
            this.Payload = new byte[8];
            this.Length = 9;
         }
         this.Status = 0;
      }

      /// <summary>
      /// Parse a byte array into a BCCMD object.
      /// </summary>
      /// <param name="packet">The GATT packet byte array.</param>
      /// <returns>BCCMD object representing the packet, or null if it wasn't parsable as a valid BCCMD.</returns>
      public static BCCMD Parse(byte[] packet)
      {
         // Anything shorter than the 18-byte minimum message is rejected before any field is read.
         if (packet.Length < 18)
            return (null);

         BCCMD msg = new BCCMD();
         msg.Type   = BCCMD.UnpackU16(packet, 0);
         msg.Length = BCCMD.UnpackU16(packet, 2);
         msg.SeqNo  = BCCMD.UnpackU16(packet, 4);
         msg.Varid  = BCCMD.UnpackU16(packet, 6);
         msg.Status = BCCMD.UnpackU16(packet, 8);
         // Length is in words and covers the five header words, so a value below 5 cannot describe
         // a valid message.
         if (msg.Length < 5)
            return (null);
         // Example: Length 9 gives (9 - 5) * 2 = 8 payload bytes starting at offset 10.
         int payloadLength = (msg.Length - 5) * 2;
         // Rejects a header that claims more payload than the packet actually carries; extra
         // trailing bytes beyond Length are ignored.
         if (payloadLength > packet.Length - 10)
            return (null);
         msg.Payload = new byte[payloadLength];
         Array.Copy(packet, 10, msg.Payload, 0, msg.Payload.Length);
         return (msg);
      }

      /// <summary>
      /// Convert this BCCMD object to the GATT representation.
      /// </summary>
      /// <returns>GATT packet.</returns>
      public byte[] ToByteArray()
      {
         // The packet size comes from Length, not Payload, so any bytes between the payload end
         // and Length * 2 stay zero.
         byte[] gattPacket = new byte[this.Length * 2];

         BCCMD.PackU16(this.Type,   gattPacket, 0);
         BCCMD.PackU16(this.Length, gattPacket, 2);
         BCCMD.PackU16(this.SeqNo,  gattPacket, 4);
         BCCMD.PackU16(this.Varid,  gattPacket, 6);
         BCCMD.PackU16(this.Status, gattPacket, 8);
         this.Payload.CopyTo(gattPacket, 10);

         return (gattPacket);
      }

      /// <summary>
      /// Converts the BCCMD to a human readable string.
      /// </summary>
      /// <returns>The string representation of the BCCMD.</returns>
      public override string ToString()
      {
         StringBuilder sb = new StringBuilder();
         sb.AppendFormat("Type: {0} Length: {1} SeqNo: {2} Varid: {3} Status: {4} Payload: ",
            this.Type, this.Length, this.SeqNo, this.Varid, this.Status);
         for (int i = 0; i < this.Payload.Length; i++)
         {
            sb.AppendFormat("[{0:X2}]", this.Payload[i]);
         }
         return (sb.ToString());
      }

      /// <summary>
      /// Convert a 16-bit value to a little-endian byte array and store in the buffer.
      /// </summary>
      /// <param name="value">The value to convert/store.</param>
      /// <param name="buffer">The byte buffer to write to.</param>
      /// <param name="index">The index in the byte buffer to write.</param>
      public static void PackU16(UInt16 value, byte[] buffer, int index)
      {
         buffer[index]     = (byte)((value & 0x00FF));
         buffer[index + 1] = (byte)((value & 0xFF00) >> 8);
      }

      /// <summary>
      /// Convert a 32-bit value to a little-endian byte array and store in the buffer.
      /// </summary>
      /// <param name="value">The value to convert/store.</param>
      /// <param name="buffer">The byte buffer to write to.</param>
      /// <param name="index">The index in the byte buffer to write.</param>
      public static void PackU32(UInt32 value, byte[] buffer, int index)
      {
         // The two 16-bit halves are swapped: the upper word is written first, then the lower,
         // each little-endian. Example: 0x11223344 is written as 22 11 44 33.
         buffer[index]     = (byte)((value & 0x00FF0000u) >> 16); // lower word byte 0
         buffer[index + 1] = (byte)((value & 0xFF000000u) >> 24); // lower word byte 1
         buffer[index + 2] = (byte)((value & 0x000000FFu));       // upper word byte 0
         buffer[index + 3] = (byte)((value & 0x0000FF00u) >> 8);  // upper word byte 1
      }

      /// <summary>
      /// Extracts and returns a value from a little-endian byte array buffer.
      /// </summary>
      /// <param name="buffer">The byte array.</param>
      /// <param name="index">The index in byte array to begin the 16-bit conversion of the value.</param>
      /// <returns>The value extracted from the byte array.</returns>
      public static UInt16 UnpackU16(byte[] buffer, int index)
      {
         // Low byte first; bytes 0x34 0x12 give 0x1234.
         return ((UInt16)(buffer[index] | buffer[index + 1] << 8));
      }
   }
}
