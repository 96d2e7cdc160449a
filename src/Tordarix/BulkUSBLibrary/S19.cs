/*
 * Parses Motorola S-record text into S19Record objects and flattens the data records into one
 * binary image. For each line, Parse reads the length, the type, an address whose width depends on
 * the type, any data and the checksum. It marks bad checksums in the valid flag instead of
 * throwing, and drops malformed or unsupported lines. ValidFile is a quick shape check on line
 * starts only, and BinaryData is where an invalid data record raises an exception. S19Record can
 * write itself back out as a line through ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

namespace Tordarix.BulkUSBLibrary
{
    public class S19Record : IComparable
    {
        public byte command;
        public byte length;
        public uint address;
        public byte[] data;
        public byte checksum;
        public bool valid;

        /// <summary>
        /// Orders by address descending: a record whose address is lower than the other's sorts
        /// after it, so sorting 0x100 and 0x200 puts 0x200 first. A non-S19Record argument fails
        /// the cast.
        /// </summary>
        public int CompareTo(Object obj)
        {
            S19Record other = (S19Record)obj;

            if (other.address > this.address)
                return 1;
            else if (other.address < this.address)
                return -1;
            else
                return 0;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder(string.Format("S{0}{1:X2}", this.command, this.length));

            // length counts the address, data and checksum bytes, so the address width is what
            // remains; an S1 line with length 0x13 and 16 data bytes gives 2.
            int addrLen = this.length - this.data.Length - 1;

            byte[] addrBytes = BitConverter.GetBytes(this.address);

            for (int i = 0; i < addrLen; i++)
            {
                // Emits the low addrLen bytes from most to least significant by reading
                // BitConverter's little-endian order backwards on a little-endian machine.
                text.AppendFormat("{0:X2}", addrBytes[addrLen - 1 - i]);
            }

            if (this.command < 5)
            {
                foreach (byte b in this.data)
                    text.AppendFormat("{0:X2}", b);
            }

            // The stored checksum is written, not recomputed, so an invalid record prints as it
            // was read.
            text.AppendFormat("{0:X2}\r\n", this.checksum);

            return text.ToString();
        }
    }

    public static class S19
    {
        public static S19Record[] Parse(string S19Data)
        {
            // Split with no arguments breaks on any whitespace, so CRLF yields empty entries,
            // which Parse skips.
            string[] lines = S19Data.Split();
            return Parse(lines);
        }//public static S19Record[] Parse(string S19Data)

        public static S19Record[] Parse(string[] lines)
        {
            List<S19Record> records = new List<S19Record>(Math.Max(lines.Length - 2, 0));

            uint calCheck = 0;

            foreach (string line in lines)
            {
                if ((line.StartsWith("S")) && (line.Length >= 3))
                {
                    S19Record record = new S19Record();

                    record.length = Byte.Parse(line.Substring(2, 2), NumberStyles.HexNumber);
                    calCheck = record.length;
                    // Drops lines too short for their length field, which need 4 characters of
                    // prefix plus 2 per counted byte; length 0x13 needs 42.
                    if (line.Length >= 4 + record.length * 2)
                    {
                        //Get the record type.
                        switch (line[1])
                        {
                            case '0':
                                record.command = 0;
                                break;
                            case '1':
                                record.command = 1;
                                break;
                            case '2':
                                record.command = 2;
                                break;
                            case '3':
                                record.command = 3;
                                break;
                            case '5':
                                record.command = 5;
                                break;
                            case '7':
                                record.command = 7;
                                break;
                            case '8':
                                record.command = 8;
                                break;
                            case '9':
                                record.command = 9;
                                break;
                            default:
                                continue;
                        }
                        byte addrBytes = 0;

                        // The address is 2 bytes wide for S0, S1, S5 and S9, 3 for S2 and S8, and
                        // 4 for S3 and S7.
                        if (record.command == 0)
                            addrBytes = 2;
                        else if (record.command == 1)
                            addrBytes = 2;
                        else if (record.command == 2)
                            addrBytes = 3;
                        else if (record.command == 3)
                            addrBytes = 4;
                        else if (record.command == 5)
                            addrBytes = 2;
                        else if (record.command == 7)
                            addrBytes = 4;
                        else if (record.command == 8)
                            addrBytes = 3;
                        else if (record.command == 9)
                            addrBytes = 2;

                        byte dataLen = 0;
                        if (record.command < 5)
                        {
                            // Example: an S2 line with length 0x14 holds 0x14 - 3 - 1 = 16 data
                            // bytes.
                            dataLen = (byte)(record.length - addrBytes - 1);
                            record.data = new byte[dataLen];
                        }
                        else
                        {
                            // Types 5 to 9 keep no data, so the checksum is read straight after
                            // the address.
                            dataLen = 0;
                            record.data = new byte[0];
                        }

                        int position = 4;
                        record.address = 0;

                        //Convert and get the address.
                        while (addrBytes-- > 0)
                        {
                            byte i = Byte.Parse(line.Substring(position, 2), NumberStyles.HexNumber);
                            calCheck += i;
                            record.address |= i;
                            if (addrBytes > 0)
                                record.address = record.address << 8;
                            position += 2;
                        }//while(addrBytes--)


                        //Convert and get the data.
                        for (int i = 0; dataLen-- > 0; i++)
                        {
                            record.data[i] = Byte.Parse(line.Substring(position, 2), NumberStyles.HexNumber);
                            calCheck += record.data[i];
                            position += 2;
                        }//for (int i = 0; dataLen-- > 0; i++)

                        //Get the checksum.
                        record.checksum = Byte.Parse(line.Substring(position, 2), NumberStyles.HexNumber);
                        // The checksum is the one's complement of the sum's low byte. For
                        // S107000001020304EE, 07+00+00+01+02+03+04 = 0x11, whose complement is
                        // 0xEE.
                        calCheck = ~calCheck;
                        if (record.checksum == (byte)calCheck)
                            record.valid = true;
                        else
                            record.valid = false;

                        // Records are kept even when valid is false.
                        records.Add(record);
                    }//if (line.Length >= 4 + record.length * 2)
                }//if ((line.StartsWith("S")) && (line.Length >= 3))
            }//foreach (string line in lines)

            return records.ToArray();
        }//public static S19Record[] Parse(string[] lines)

        /// <summary>
        /// Consumes the reader to its end, so a caller must rewind before parsing. It checks only
        /// the first two characters of each line, not lengths or checksums.
        /// </summary>
        public static bool ValidFile(StreamReader sr)
        {
            string line = null;
            while ((line = sr.ReadLine()) != null)
            {
                if (line[0] != 'S')
                    return false;
                if ((line[1] < '0') || (line[1] > '9'))
                    return false;
                // Type 4 is rejected here; type 8 ends a file of 24-bit records, which Parse handles.
                if (line[1] == '4')
                    return false;
            }

            return true;
        }//public static bool ValidFile(StreamReader sr)

        /// <summary>
        /// Applies the same checks as the stream overload to an array of lines.
        /// </summary>
        public static bool ValidFile(string[] lines)
        {
            foreach (string line in lines)
            {
                if (line[0] != 'S')
                    return false;
                if ((line[1] < '0') || (line[1] > '9'))
                    return false;
                if (line[1] == '4')
                    return false;
            }

            return true;
        }//public static bool ValidFile(string[] lines)

        /// <summary>
        /// Lays the data records (S1, S2, S3) out as one image from the lowest record address,
        /// which comes back in baseAddress, to the end of the highest record. Bytes no record
        /// covers hold fill. A data record whose checksum failed throws.
        /// </summary>
        public static byte[] BinaryData(S19Record[] records, out uint baseAddress, byte fill)
        {
            // endAddress is exclusive: one past the last byte of any data record.
            uint endAddress = 0;
            baseAddress = uint.MaxValue;
            foreach (S19Record record in records)
            {
                if (record.command < 1 || record.command > 3)
                    continue;
                if (!record.valid)
                    throw new Exception(string.Format("S-Record checksum error @ 0x{0:X8}", record.address));
                baseAddress = Math.Min(baseAddress, record.address);
                endAddress = Math.Max(endAddress, record.address + (uint)record.data.Length);
            }
            // With nothing to lay out, baseAddress is reset from uint.MaxValue to 0 and the image
            // is empty.
            if (endAddress == 0)
            {
                baseAddress = 0;
                return new byte[0];
            }

            // Example: 16 bytes at 0x1000 and 16 at 0x1020 give baseAddress 0x1000 and a 48-byte
            // image, with fill at 0x1010 to 0x101F.
            byte[] image = new byte[endAddress - baseAddress];
            for (int i = 0; i < image.Length; i++)
                image[i] = fill;
            foreach (S19Record record in records)
            {
                // Records are copied in array order, so overlapping bytes take the later record's
                // data.
                if (record.command >= 1 && record.command <= 3)
                    Array.Copy(record.data, 0, image, record.address - baseAddress, record.data.Length);
            }
            return image;
        }
    }//public static class S19
}
