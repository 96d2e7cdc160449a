/*
 * Loads an S-record file from a byte array or a file path into parsed records, throwing if
 * S19.ValidFile rejects any line. FilteredData then picks the records lying wholly inside an
 * address range and turns them into a 0xFF-filled image through S19.BinaryData. It returns that
 * image together with the address of its first byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Tordarix.BulkUSBLibrary
{
    public class S19File
    {
        private S19Record[] records;

        public S19File(byte[] fileData)
        {
            // The bytes are cut into lines at each 'S' rather than at line breaks.
            string[] lines = ConvertBytesToStrings(fileData);
            if (S19.ValidFile(lines))
            {
                records = S19.Parse(lines);
            }//if (S19.ValidFile(lines))
            else
            {
                throw new Exception("Invalid S-Record file");
            }//else
        }

        public S19File(string fileName)
        {
            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                fs = new FileStream(fileName, FileMode.Open);
                sr = new StreamReader(fs);
                if (S19.ValidFile(sr))
                {
                    // ValidFile read the stream to its end, so the stream is moved back to the
                    // start before Parse reads it again.
                    fs.Seek(0, SeekOrigin.Begin);
                    records = S19.Parse(sr.ReadToEnd());
                }//if(ValidFile(sr))
                else
                {
                    throw new Exception(string.Format("{0} is not a valid S-Record file", fileName));
                }//else
            }//try
            finally
            {
                if (sr != null)
                {
                    // Closing the reader closes the file stream as well.
                    sr.Close();
                }//if (sr != null)
            }//finally
        }//public S19File(string fileName)

        public FilteredDataSet FilteredData(uint startAddress, uint endAddress)
        {
            List<S19Record> filteredRecords = new List<S19Record>();
            foreach (S19Record record in this.records)
            {
                // Keeps records that start at or after startAddress and end at or before
                // endAddress. With range 0x1000 to 0x2000, 16 bytes at 0x1FF8 end at 0x2008 and
                // are left out. Non-data records also pass, but BinaryData skips them.
                if ((record.address >= startAddress) && ((record.address + record.data.Length) <= endAddress))
                {
                    filteredRecords.Add(record);
                }//if ((record.address >= startAddress) && ((record.address + record.data.Length) <= endAddress))
            }//foreach(S19Record record in this.records)

            uint baseAddress = 0;
            FilteredDataSet fds = new FilteredDataSet();
            fds.data = S19.BinaryData(filteredRecords.ToArray(), out baseAddress, 0xff);
            // baseAddress is the lowest included data record's address, not startAddress. It is 0,
            // with empty data, when no data record matches.
            fds.baseAddress = baseAddress;

            return fds;
        }//public FilteredDataSet FilteredData(uint startAddress, uint endAddress)

        private string[] ConvertBytesToStrings(byte[] ba)
        {
            List<string> strings = new List<string>();
            string line = "";
            foreach (byte b in ba)
            {
                // Each byte becomes the char with the same code. Any bytes before the first 'S'
                // form an entry of their own, which ValidFile then rejects.
                char c = (char)b;
                if (c.Equals('S'))
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        if (line.Contains("\r\n"))
                        {
                            // Only CRLF pairs are removed. A lone LF left at the end of a line
                            // does not affect Parse, which reads by position.
                            line = line.Replace("\r\n", string.Empty);
                        }//if (line.Contains("\r\n"))
                        strings.Add(line);
                    }//if (!string.IsNullOrEmpty(line))
                    line = c.ToString();
                }//if (c.Equals('S'))
                else
                {
                    line = line + c.ToString();
                }//else
            }//foreach(byte b in ba)
            if (!string.IsNullOrEmpty(line))
            {
                // CRLF after the last record is removed; a lone LF or CR stays in the line.
                if (line.Contains("\r\n"))
                {
                    line = line.Replace("\r\n", string.Empty);
                }//if (line.Contains("\r\n"))
                strings.Add(line);
            }//if (!string.IsNullOrEmpty(line))
            return strings.ToArray();
        }//private String[] ConvertBytesToStrings(byte[] ba)
    }//public class S19File
}
