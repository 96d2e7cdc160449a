/*
 * Checks a byte buffer of processor records and reads them out. The constructor stores the buffer
 * and runs ValidateFile, which checks the device-type byte, the file-version byte and a trailing
 * 4-byte checksum in that order. It then takes the processor count from byte 2. The read methods
 * walk fixed 18-byte records that start at offset 3, and they do so only when ValidFile is true.
 * GetProcessorFirmware uses the HeaderIdx that PopulateBaseProcessor stored to find that
 * processor's firmware offset and length inside the same buffer.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

namespace Tordarix.DetectorTools.Resources.WebUtilities
{
    public class DecryptedFileParser
    {
        public byte DeviceType { get; set; }
        public bool ValidFile { get; set; }

        /// <summary>
        /// Holds the reason from the first check in ValidateFile that failed, or VALID when every
        /// check passed.
        /// </summary>
        public CEnumerator.INVALID_FILE eInvalidFile { get; set; }

        private byte[] m_byteData;
        private byte m_bDecDeviceType;
        private byte m_bDecFileVersion;
        /// <summary>
        /// Checksum read from the last four bytes of the buffer, compared by ValidateCheckSum.
        /// </summary>
        private int m_nCheckSum;
        /// <summary>
        /// Processor count taken from byte 2; it bounds the record loops in ReadSingleProcessor and
        /// ReadAllProcessors.
        /// </summary>
        private int m_nProcessorCount;

        //--------------------------------------------------------------------------
        public DecryptedFileParser(byte[] data, byte deviceType)
        {
            // A null buffer becomes an empty array, so ValidateFile reports NO_DATA instead of
            // failing on a null reference.
            if( data != null)
            {
                Data = data;
            } else
            {
                Data = new byte[0];
            }            
            DeviceType = deviceType;
            m_bDecDeviceType = 0x00;
            m_bDecFileVersion = 0x00;

            // Validation must come after Data and DeviceType are set, because ValidateDeviceType
            // compares Data[0] with DeviceType.
            ValidateFile();

            // When the buffer holds two bytes or fewer, int.MinValue makes both record loops run
            // zero times. A count byte of 3 gives records at offsets 3, 21 and 39.
            if (Data != null && Data.Length > 2)
                m_nProcessorCount = Data[2];
            else
                m_nProcessorCount = int.MinValue;
        }

        /// <summary>
        /// Setting Data after construction does not re-run validation or re-read the processor
        /// count.
        /// </summary>
        public byte[] Data
        {
            set { m_byteData = value; }
            get { return m_byteData; }
        }
        //--------------------------------------------------------------------------
        public void ReadSingleProcessor(byte bProcessorType, ref ProcessorInfo cProc)
        {
            try
            {
                cProc = new ProcessorInfo();

                if (ValidFile)
                {
                    for (int i = 0; i < m_nProcessorCount; i++)
                    {
                        // Bytes 0 to 2 are device type, version and count, so record i starts at 3
                        // + 18*i; for i = 2 that is offset 39.
                        int headerIdx = 3 + (i * 18);

                        // The loop does not stop at a match, so if several records share the type,
                        // the last one wins. With no match, cProc stays the empty ProcessorInfo
                        // created above.
                        if (bProcessorType == Data[headerIdx])
                        {
                            cProc = PopulateBaseProcessor(headerIdx);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //--------------------------------------------------------------------------
        public List<ProcessorInfo> ReadAllProcessors()
        {
            List<ProcessorInfo> lst = new List<ProcessorInfo>();

            try
            {
                ProcessorInfo cProc = new ProcessorInfo();

                if (ValidFile)
                {
                    for (int i = 0; i < m_nProcessorCount; i++)
                    {
                        int headerIdx = 3 + (i * 18);

                        cProc = PopulateBaseProcessor(headerIdx);
                        if (cProc != null)
                            lst.Add(cProc);
                    }
                }
            }//try
            catch (Exception ex)
            {
                throw ex;
            }

            return lst;
        }
        //--------------------------------------------------------------------------
        public void GetProcessorFirmware(ref ProcessorInfo cProc)
        {            
            try
            {
                // Record bytes 10 to 13 hold the firmware offset in the buffer and bytes 14 to 17
                // its length, which fills out the 18-byte record.
                int nFirmwareIdx = Utilities.ReadNumberFromBuffer(ref m_byteData, cProc.HeaderIdx + 10, 4);
                int nFirmwareLength = Utilities.ReadNumberFromBuffer(ref m_byteData, cProc.HeaderIdx + 14, 4);

                // This rejects a negative offset or a length that runs past the end. For example,
                // with a 100-byte buffer, offset 90 and length 20, 20 > 100 - 90, so it throws. A
                // zero or negative length skips this check and the copy loop below.
                if (nFirmwareLength > 0 && (nFirmwareIdx < 0 || nFirmwareLength > Data.Length - nFirmwareIdx))
                {
                    throw new Exception("Unable to read firmware.");
                }

                cProc.FirmwareLength = nFirmwareLength;

                // Type 0x07 gets a buffer sized exactly to the firmware length. Every other type
                // gets a fixed size chosen from the signature, so bytes past FirmwareLength stay
                // zero, and a length larger than that size makes the copy below throw.
                if (cProc.ProcessorType == 0x07)
                    cProc.Firmware = new byte[cProc.FirmwareLength];
                else
                {
                    // The sizes are 0x2000 (8 KiB), 0x4000 (16 KiB), 0x8000 (32 KiB), 0x10000 (64
                    // KiB), and 0x20000 (128 KiB) for any unlisted signature.
                    byte type = Utilities.GetProcessorType(cProc.Signature);
                    switch (type)
                    {
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPRESR2:
                            cProc.Firmware = new byte[0x2000];
                            break;
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR44B:
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR56D:
                            cProc.Firmware = new byte[0x4000];
                            break;
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR56B:
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR56DG2:
                            cProc.Firmware = new byte[0x8000];
                            break;
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR112HT:
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR112HP:
                            cProc.Firmware = new byte[0x10000];
                            break;
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPR112HD4:
                            cProc.Firmware = new byte[0x10000];
                            break;
                        case (byte)CEnumerator.PROCESSOR_TYPE.XPRESSMH:
                            cProc.Firmware = new byte[0x10000];
                            break;
                        default:
                            cProc.Firmware = new byte[0x20000];
                            break;
                    }
                }

                for (int i = 0; i < nFirmwareLength; i++)
                {
                    int nIdxData = nFirmwareIdx + i;
                    if (nIdxData < Data.Length)
                    {
                        cProc.Firmware[i] = Data[nIdxData];
                    }
                    else
                    {
                        throw new Exception("Unable to read firmware.");
                    }
                }
            }//try
            catch (Exception ex)
            {
                // Every failure, including index errors from the copy, is rethrown as a plain
                // Exception with this prefix, so the original exception type is lost.
                throw new Exception("ERROR: Error Getting processor firmware-> " + ex.Message);
            }
        }//end GetProcessorFirmware
        //--------------------------------------------------------------------------
        private ProcessorInfo PopulateBaseProcessor(int nHeaderIdx)
        {
            ProcessorInfo cProc = null;
            try
            {
                cProc = new ProcessorInfo();
                cProc.HeaderIdx = nHeaderIdx;
                // Record layout: byte 0 is the processor type, bytes 1 to 3 the signature, byte 4
                // and bytes 5 to 6 the unit version major and minor, byte 7 and bytes 8 to 9 the
                // calibration version major and minor.
                cProc.ProcessorType = Data[nHeaderIdx];

                cProc.Signature = new byte[3];
                cProc.Signature[0] = Data[nHeaderIdx + 1];
                cProc.Signature[1] = Data[nHeaderIdx + 2];
                cProc.Signature[2] = Data[nHeaderIdx + 3];

                CStructs.VersionInfo cVer = new CStructs.VersionInfo();
                cVer.Major = Data[nHeaderIdx + 4];
                cVer.Minor = (short)Utilities.ReadNumberFromBuffer(ref m_byteData, nHeaderIdx + 5, 2);
                cProc.UnitVersion = cVer;

                cVer = new CStructs.VersionInfo();
                cVer.Major = Data[nHeaderIdx + 7];
                cVer.Minor = (short)Utilities.ReadNumberFromBuffer(ref m_byteData, nHeaderIdx + 8, 2);
                cProc.CalVersion = cVer;

            }//try
            catch (Exception ex)
            {
                throw new Exception("ERROR: Error in PopulateBaseProcessor() -> " + ex.Message);                
            }
            return cProc;
        }//end PopulateBaseProcessor
        //--------------------------------------------------------------------------
        private void ValidateFile()
        {
            // Cleared first so every early return leaves the file invalid. The checks run in order
            // and only the first failure is recorded.
            ValidFile = false;
            if (Data == null || Data.Length < 1)
            {
                eInvalidFile = CEnumerator.INVALID_FILE.NO_DATA;
                return;
            }
            if (!ValidateDeviceType())
            {
                eInvalidFile = CEnumerator.INVALID_FILE.DEVICE_TYPE;
                return;
            }
            if (!ValidateFileVersion())
            {
                eInvalidFile = CEnumerator.INVALID_FILE.FILE_VERSION;
                return;
            }
            if (!ValidateCheckSum())
            {
                eInvalidFile = CEnumerator.INVALID_FILE.CHECK_SUM;
                return;
            }
            ValidFile = true;
            eInvalidFile = CEnumerator.INVALID_FILE.VALID;
        }
        //--------------------------------------------------------------------------
        private bool ValidateDeviceType()
        {
            bool bValid = false;

            // If the buffer is empty, the value set in the constructor, 0x00, stays in place.
            if (Data != null && Data.Length > 0)
                m_bDecDeviceType = Data[0];

            if (m_bDecDeviceType == DeviceType)
                bValid = true;

            return bValid;
        }
        //--------------------------------------------------------------------------
        private bool ValidateFileVersion()
        {
            bool bValid = true;

            if (Data != null && Data.Length > 1)
                m_bDecFileVersion = Data[1];
           
            // A version byte of 0x00 passes for any device type, because the switch is skipped.
            // Otherwise, device types 0x00, 0x02 and 0x03 accept version 2 or 3, type 0x04 accepts
            // only 1, and every other type accepts 1 or 2. For example, device 0x04 with version 2
            // fails.
            if (m_bDecFileVersion > 0x00)
            {
                switch (DeviceType)
                {
                    case 0x00:
                    case 0x02:
                    case 0x03:  //Xpress3 version 2 or 3 only!
                        if (m_bDecFileVersion != 0x02 && m_bDecFileVersion != 0x03)
                        {
                            bValid = false;
                        }
                        break;

                    case 0x04: 
                        if (m_bDecFileVersion != 0x01)
                        {
                            bValid = false;
                        }
                        break;

                    case 0x01:
                    case 0x05:
                    case 0x26:
                    default:
                        if (m_bDecFileVersion != 0x01 && m_bDecFileVersion != 0x02)
                        {
                            bValid = false;
                        }
                        break;
                }            
            }
            return bValid;
        }
        //--------------------------------------------------------------------------
        private bool ValidateCheckSum()
        {
            bool bValid = true;

            // The stored checksum is the last four bytes. It must equal the plain sum of every
            // byte before them, read as unsigned values, so header and records are covered but the
            // checksum bytes are not. For example, data bytes 0x01 0x02 0x03 need a stored value
            // of 6.
            m_nCheckSum = Utilities.ReadNumberFromBuffer(ref m_byteData, Data.Length - 4, 4);
            int nValidSum = 0;
            for (int i = 0; i < Data.Length - 4; i++)
            {
                nValidSum += Data[i];
            }
            if (nValidSum != m_nCheckSum)
                bValid = false;

            return bValid;
        }
    }
}
