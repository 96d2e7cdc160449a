/*
 * Reads Intel HEX text into a list of address and data records and flattens any address range of
 * them into a byte array, with uncovered bytes set to a fill value. Parse checks each line's
 * checksum and adds the current extended linear base to the 16-bit offset of each data record. It
 * also tracks the lowest start and highest end address of the data it read. Records given to Add
 * join the same list but do not move MinAddress or MaxAddress. GetData takes its range from the
 * caller, so MinAddress and MaxAddress matter only to callers that pass them in.
 */
namespace Tordarix.BulkUSBLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    public class IntelHex
    {
        private byte fillChar;
        private uint maxAddress;
        /// <summary>
        /// Starts high so the first data record lowers it; with no data records, MinAddress stays
        /// uint.MaxValue and MaxAddress stays 0.
        /// </summary>
        private uint minAddress = uint.MaxValue;
        private List<Record> records = new List<Record>();

        public IntelHex(byte fillChar = 0xff)
        {
            this.fillChar = fillChar;
        }

        public void Add(uint address, byte[] data)
        {
            this.records.Add(new Record(address, data));
        }

        public void Parse(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            long upperAddress = 0L;
            // Runs to the end of the stream. An end-of-file record does not stop it, since record
            // types other than data and extended linear address are skipped.
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                Record item = new Record();
                if (line[0] != ':')
                {
                    throw new Exception("Stream is not Intel Hex format");
                }
                byte[] buffer = SplitBytes(line);
                // The first byte of the record is its data byte count.
                int index = buffer[0];
                byte sum = 0;
                // Sums every byte except the stored checksum, then takes the two's complement;
                // lines whose checksum fails cause an exception.
                for (int i = 0; i < (buffer.Length - 1); i++)
                {
                    sum = (byte) (sum + buffer[i]);
                }
                // Example: 03 00 30 00 02 33 7A sums to 0xE2, whose two's complement 0x1E must be
                // the last byte.
                sum = (byte) (~sum + 1);
                if (sum != buffer[buffer.Length - 1])
                {
                    throw new Exception("Intel Hex record checksum mismatch");
                }
                switch (((RecordType) buffer[3]))
                {
                    case RecordType.Data:
                    {
                        // Example: after an extended linear record with data 00 01, offset 0x1234
                        // gives address 0x00011234.
                        item.Address = (uint) (upperAddress + ((buffer[1] << 8) | buffer[2]));
                        item.Data = new byte[index];
                        Array.Copy(buffer, 4, item.Data, 0, index);
                        this.records.Add(item);
                        if (item.Address < this.minAddress)
                        {
                            this.minAddress = item.Address;
                        }
                        // maxAddress is one past the last byte, so it is exclusive like GetData's
                        // upper bound.
                        if (((item.Address + item.Data.Length) > this.maxAddress))
                        {
                            this.maxAddress = (uint) (item.Address + item.Data.Length);
                        }
                        continue;
                    }
                    case RecordType.ExtendedLinearAddress:
                        // The two data bytes become the upper 16 bits of later data addresses;
                        // extended segment records fall to the default branch and are ignored.
                        upperAddress = (uint) ((buffer[4] << 0x18) | (buffer[5] << 0x10));
                        continue;
                    default:
                        continue;
                }
            }
            // Closing the reader also closes the stream passed in.
            reader.Close();
        }

        /// <summary>
        /// The image from minAddress up to (not including) maxAddress; bytes no record covers
        /// hold the fill character.
        /// </summary>
        public byte[] GetData(uint minAddress, uint maxAddress)
        {
            if (maxAddress <= minAddress)
            {
                return new byte[0];
            }
            byte[] data = new byte[maxAddress - minAddress];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = this.fillChar;
            }
            // Records are applied in list order, so where two overlap the later one wins.
            foreach (Record record in this.records)
            {
                for (int i = 0; i < record.Data.Length; i++)
                {
                    uint address = (uint) (record.Address + i);
                    if ((address >= minAddress) && (address < maxAddress))
                    {
                        data[address - minAddress] = record.Data[i];
                    }
                }
            }
            return data;
        }

        private static byte[] SplitBytes(string line)
        {
            // Skips the leading colon and parses each following pair of hex characters; an odd
            // trailing character is dropped.
            int count = (line.Length - 1) / 2;
            byte[] buffer = new byte[count];
            int position = 1;
            for (int i = 0; i < count; i++)
            {
                buffer[i] = byte.Parse(line.Substring(position, 2), NumberStyles.HexNumber);
                position += 2;
            }
            return buffer;
        }

        public uint MaxAddress
        {
            get
            {
                return this.maxAddress;
            }
        }

        public uint MinAddress
        {
            get
            {
                return this.minAddress;
            }
        }

        public class Record
        {
            public Record()
            {
            }

            public Record(uint address, byte[] data)
            {
                this.Address = address;
                // Copies the data so later changes to the caller's array do not reach the record.
                this.Data = new byte[data.Length];
                data.CopyTo(this.Data, 0);
            }

            public uint Address { get; set; }

            public byte[] Data { get; set; }
        }

        public enum RecordType : byte
        {
            Data = 0,
            EndOfFile = 1,
            ExtendedLinearAddress = 4,
            ExtendedSegmentAddress = 2,
            StartLinearAddress = 5,
            StartSegmentAddress = 3
        }
    }
}
