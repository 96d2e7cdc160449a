using System;
using System.Runtime;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Reads S-record text into a flat byte image of a fixed size, placing each data record at its
    /// address minus a base address. Bytes that no record covers keep the fill value.
    /// </summary>
    public class S19Parser
    {
        /// <summary>
        /// Assigned by the constructor to get access to the parsing code.
        /// </summary>
        private string[] m_saFileLines;                       
        /// <summary>
        /// Assigned by the constructor, this value indicates the size of the ouput buffer.
        /// </summary>
        private int m_nDataSize;	
        /// <summary>
        /// Assigned my the constructor, the base address
        /// </summary>
        private int m_nBaseIndex;
        /// <summary>
        /// THIS IS THE OUTPUT RESULT
        /// </summary>
        private byte[] m_baParsedData;
        
        
        /// <summary>
        /// Takes lines that have already been split. Each line must begin with 'S' and its record
        /// type, because the parser reads fixed character offsets from the start of the line.
        /// </summary>
        public S19Parser(String[] Lines,int DataSize,int BaseIndex)
        {
            // This will extract the code, and inject it into an array that is at least
            //  as large as the address space.
            m_saFileLines = Lines;
            m_nDataSize = DataSize;
            m_nBaseIndex = BaseIndex;
            // Pre-fill with: 0xFF
            m_baParsedData = new Byte[DataSize];
            // Unwritten bytes stay 0xFF, the same value as erased flash, so gaps between records
            // match a blank part. If DataSize is negative, the array allocation throws before this
            // point.
            for (int I = 0; I < DataSize; I++)
            {
                m_baParsedData[I] = 0xFF;
            }
        }

        /// <summary>
        /// Takes the raw file bytes and splits them into records wherever an 'S' appears. A record
        /// is therefore cut short if an 'S' turns up anywhere other than at its start.
        /// </summary>
        public S19Parser(Byte[] Bytes,int DataSize,int BaseIndex)
        {
            // This will extract the code, and inject it into an array that is at least
            //  as large as the address space.
            m_saFileLines = ConvertBytesToStrings(Bytes);
            m_nDataSize = DataSize;
            m_nBaseIndex = BaseIndex;
            // Pre-fill with: 0xFF
            m_baParsedData = new Byte[DataSize];
            for (int I = 0; I < DataSize; I++)
            {
                m_baParsedData[I] = 0xFF;
            }
        }

        public Byte[] ParsedData
        { get { return m_baParsedData; } }

        /// <summary>
        /// Returns false on any parse exception. Records written before the failure stay in
        /// ParsedData. An S7, S8 or S9 end record stops parsing at once, and any later lines are
        /// ignored.
        /// </summary>
        public bool ParseFile()
        {
            // The following are the offsets of each of the major fields in the records.
            const int COMMAND_POS = 1;
            const int COMMAND_SIZE = 1;
            const int LENGTH_POS = 2;
            const int LENGTH_SIZE = 2;
            const int ADDRESS_POS = 4;
            // Eight hex characters make a 32-bit address, which is the S3 record layout. Data
            // therefore begins at character 12, after "S3", two length characters and eight
            // address characters.
            const int ADDRESS_SIZE = 8;
            // The checksum is the last two characters, and they are found from the end of the
            // line, not from the length field. A line that keeps a trailing newline or space would
            // shift it.
            const int CHECKSUM_POS = 0;
            const int CHECKSUM_SIZE = 2;
            const int DATA_POS = 12;
           
            // Force local copies 
            int iBase = m_nBaseIndex;
            string sLines = "";
            
            try
            {
                // Process all lines
                for (int I = 0; I < m_saFileLines.Length; I++)
                {
                    S19 stRecord = new S19();
                    
                    // Get the line and set it on the structure
                    sLines = m_saFileLines[I];
                    stRecord.Line = sLines;

                    // Parse the command
                    stRecord.Command = int.Parse(stRecord.Line.Substring(COMMAND_POS, COMMAND_SIZE));
                    // For "S30900004000AABBCCDD5E" the length is 22, so iEndSpot is 20. The data
                    // is then the 8 characters "AABBCCDD", which gives 4 bytes at address 0x4000.
                    int iEndSpot = stRecord.Line.Length - CHECKSUM_SIZE;
                    
                    //There are only four commands worth anything so check for those only...
                    switch (stRecord.Command)
                    {
                        // S0, S1 and S2 records are skipped without error. Data held in 16-bit or
                        // 24-bit address records never reaches the buffer.
                        case 0: break;
                        case 1: break;
                        case 2: break;
                        case 3:
                            // Used to give pages of 16 or 64 bytes, ok, we will go with short
                            // records.  (128 bytes would have been ok too!)
                            stRecord.Length = int.Parse(stRecord.Line.Substring(LENGTH_POS, LENGTH_SIZE), System.Globalization.NumberStyles.HexNumber);
                            // An address of 0x80000000 or higher does not fit in int.Parse's
                            // signed range. That throws OverflowException, so the parse fails.
                            stRecord.Address = int.Parse(stRecord.Line.Substring(ADDRESS_POS, ADDRESS_SIZE), System.Globalization.NumberStyles.HexNumber);
                            // Length is parsed but never checked. The checksum is verified
                            // before the data is copied, and a mismatch fails the parse.
                            stRecord.Checksum = int.Parse(stRecord.Line.Substring(iEndSpot, CHECKSUM_SIZE), System.Globalization.NumberStyles.HexNumber);
							string sDataLine = stRecord.Line.Substring(DATA_POS, iEndSpot - DATA_POS);
							// An odd number of data characters makes the last iteration index past
							// the end of the string. That throws, and the parse returns false.
							stRecord.Data = new Byte[sDataLine.Length / 2];
							for (int iPos = 0; iPos < sDataLine.Length; iPos += 2)
							{
								// Get the data
								stRecord.Data[iPos / 2] = (byte)int.Parse(sDataLine[iPos].ToString() + sDataLine[iPos + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
							}

							int iSum = 0;
							for (int iPos = LENGTH_POS; iPos < iEndSpot; iPos += 2)
								iSum += int.Parse(stRecord.Line.Substring(iPos, 2), System.Globalization.NumberStyles.HexNumber);
							if ((byte)~iSum != stRecord.Checksum)
								return false;

							// Check the range before we save the data
							if ((stRecord.Address - iBase)>=0 &&
                                (stRecord.Address  - iBase + stRecord.Data.Length) <= m_baParsedData.Length)
								Array.Copy(stRecord.Data, 0, m_baParsedData, (stRecord.Address - iBase), stRecord.Data.Length);
                            break;
                        case 7:
                        case 8:
                        // S7, S8 and S9 all end parsing with success, whatever their address field
                        // holds.
                        case 9: return true;
                    }
                }
            }
            catch (Exception)
            {
                // Do nothing...
                return false;
            }
            // Parsed successfully
            return true;
        }

        /// <summary>
        /// Sums sz bytes starting at index into a byte, so the sum wraps modulo 256, and compares
        /// it with the byte that follows. Example: 0xF0 + 0x20 wraps to 0x10.
        /// </summary>
        private bool CheckSumCheck(Byte[] buf, int index, int sz)
        {
            Byte b = 0;
            for (int I = 0; I < sz; I++)
            {
                b += buf[I + index];
            }

            if (b == buf[sz + index])
                return true;

            return false;
        }

        /// <summary>
        /// Each byte becomes one char, so only single-byte text keeps its meaning. All CR and LF
        /// characters are stripped from each record.
        /// </summary>
        private string[] ConvertBytesToStrings(Byte[] ba)
        {
            // Convert the lines to a string.
            List<string> L = new List<string>();
            string sLine = "";
            for (int I = 0; I < ba.Length; I++)
            {
                char C = (char)ba[I];
                // A new record starts at every 'S'. Any text before the first 'S' becomes a line
                // of its own, and that line fails int.Parse later.
                if (C == 'S')
                {
                    // Save the line and start a new one
                    if (!String.IsNullOrEmpty(sLine))
                    {
                        if (sLine.Contains("\r") || sLine.Contains("\n"))
                            sLine = sLine.Replace("\r", string.Empty).Replace("\n", string.Empty);
                        L.Add(sLine);
                    }
                    sLine = C.ToString();
                }
                else
                    // Save the character.
                    sLine += C.ToString();
            }
            // Save ending line
            if (!String.IsNullOrEmpty(sLine))
            {
                if (sLine.Contains("\r") || sLine.Contains("\n"))
                    sLine = sLine.Replace("\r", string.Empty).Replace("\n", string.Empty);
                L.Add(sLine);
            }
            return L.ToArray();
        }

        /// <summary>
        /// Holds one parsed record. A new one is created for each line, so no field carries over
        /// from the previous record.
        /// </summary>
        public struct S19
        {
            public String Line;
            public int Command;
            public int Length;
            public int Address;
            public int Checksum;
            public Byte[] Data;
        }
    }
}
