/*
 * Flashes firmware into a detector's processors through the Passport interface and reads and saves
 * antenna version and calibration data. Each Program method builds a command buffer with
 * handshakes that wait for a 0x0D reply, mostly bounded by MAX_RETRIES. It then sends the firmware
 * in fixed blocks, each followed by a two-byte little-endian additive sum, and reports progress
 * per block through backgroundWorker against progressBar.Maximum. Most results are 0 for success,
 * a negative code naming the failed step, or -4 after a caught exception. Antenna work first
 * enters M3 mode through EnterM3Mode and then exchanges single characters with PutChar, GetChar
 * and WaitForEcho. GetAntennaVersion and SaveCalibrationData build on ReadAntennaEEPROM and share
 * DeviceType and CurrentVersion with the rest of the form.
 */
using System;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Threading;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Tordarix;
using Tordarix.Messaging;
using PassportLibrary;

using System.Net.NetworkInformation;

namespace Detector_Tools
{
    public partial class ToolsMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles sending the commands to the Passport to load the processor
        /// </summary>
        private int ProgramInterfaceProcessors(ProcessorInfo tProcessor)
        {
            // Stays -4 unless the end of the try block is reached, so an exception caught below
            // makes the method return -4.
            int nRet = -4;

            try
            {
                byte ProcessorType = 0;

                // Passport.Read takes nMessageBuffer by ref, so after each read its length and
                // first byte describe the latest reply; nDataBuffer is sized later by the
                // processor-type switch.
                byte[] nMessageBuffer = new byte[Passport.ReadDataSize];
                byte[] nDataBuffer = new byte[0];
                byte[] nCommandBuffer = new byte[Passport.WriteCmdSize];

                // Block size in bytes; the processor-type switch always overwrites it before it is
                // used.
                int nAddrScale = 256;

                int nAddress = 0;
                int nLength = 0;

                // First byte of every command in this method, choosing the target: 0x87 for Type
                // 0, 0x88 for Types 1 and 6.
                byte nHW = 0x87;

                byte[] Addenda = new byte[0];

                // Any other Type leaves nHW at 0x87 and ProcessorType at 0, and the next switch
                // then decides whether to go on.
                byte Register = tProcessor.Type;

                switch (Register)
                {
                    case 0:
                        nHW = 0x87;
                        ProcessorType = Passport.GetProcessorType(0x87);
                        System.Threading.Thread.Sleep(10);
                        // Except on DeviceType 4, the first 0x50 EEPROM bytes are kept in Addenda
                        // so the addenda step at the end can patch and rewrite them; a short read
                        // ends with -3 before anything is flashed.
                        if (DeviceType != 4)
                        {
                            Addenda = Passport.ReadEEPROM(0x00, 0, 0x50);
                            if (Addenda.Length != 0x50)
                                return -3;
                        }
                        break;
                    case 1:
                    case 6:
                        nHW = 0x88;
                        ProcessorType = Passport.GetProcessorType(0x88);
                        break;
                }

                // Picks block size (nAddrScale) and block count (nLength). For example, K1016_256
                // gives 256 × 248 = 63488 bytes, K1014_128 gives 128 × 240 = 30720, and K5_512
                // gives 512 × 128 = 65536. nDataBuffer must hold a block plus the two sum bytes.
                // An unknown type returns the positive value 3 before any command is sent.
                switch (ProcessorType)
                {
                    case (byte)PROCESSOR_TYPE.K1014_128:
                    case (byte)PROCESSOR_TYPE.K1104_128:
                        nAddrScale = 0x80;
                        nLength = 0x00F0;
                        nDataBuffer = new byte[0x0080 + 0x04];
                        break;
                    case (byte)PROCESSOR_TYPE.K1016_256:
                    case (byte)PROCESSOR_TYPE.K1106_256:
                        nAddrScale = 0x100;
                        nLength = 0x00F8;
                        nDataBuffer = new byte[0x0108];
                        break;
                    case (byte)PROCESSOR_TYPE.K8_256:
                        nAddrScale = 0x100;
                        nLength = 0x00F8;
                        nDataBuffer = new byte[0x0210];
                        break;
                    case (byte)PROCESSOR_TYPE.K5_512:
                        nAddrScale = 0x200;
                        nLength = 0x0080;
                        nDataBuffer = new byte[0x0210];
                        break;
                    default:
                        return 3;
                }

                // Array.Resize truncates a longer image or pads a shorter one with zeros, so every
                // block read below stays inside the array.
                tProcessor.FirmwareLength = nAddrScale * nLength;
                Array.Resize(ref tProcessor.Firmware, tProcessor.FirmwareLength);
                // Progress counts blocks, so the bar runs from 0 to nLength.
                progressBar.Maximum = nLength;

                // First handshake: command 0x45 to nHW, resent every 50 ms until a reply starts
                // with 0x0D. Because the test is nRetryCnt++ >= MAX_RETRIES, there are exactly
                // MAX_RETRIES attempts before -1 is returned.
                int nRetryCnt = 0;
                do
                {
                    if (nRetryCnt++ >= MAX_RETRIES)
                        return -1;

                    Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                    nCommandBuffer[0] = nHW;
                    nCommandBuffer[1] = 0x45;
                    System.Threading.Thread.Sleep(25);
                    Passport.WriteCommand(nCommandBuffer);
                    System.Threading.Thread.Sleep(25);
                    Passport.Read(ref nMessageBuffer);
                } while (nMessageBuffer.Length <= 0 || nMessageBuffer[0] != 0x0D);

                // Second handshake: command 0x41, with byte 4 set to 2 unless DeviceType is 0;
                // running out of attempts returns -2.
                nRetryCnt = 0;
                do
                {
                    if (nRetryCnt++ >= MAX_RETRIES)
                        return -2;

                    Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                    nCommandBuffer[0] = nHW;
                    nCommandBuffer[1] = 0x41;

                    if (DeviceType != 0)
                        nCommandBuffer[4] = 2;

                    Passport.WriteCommand(nCommandBuffer);
                    System.Threading.Thread.Sleep(25);
                    Passport.Read(ref nMessageBuffer);
                } while (nMessageBuffer.Length <= 0 || nMessageBuffer[0] != 0x0D);

                int i = 0, nNumBytesWritten = 0;
                // Block i begins at i × nAddrScale; with 256-byte blocks, block 3 starts at
                // firmware offset 768.
                for (i = 0; i < nLength; i++)
                {
                    nAddress = i * nAddrScale;

                    // write block of data
                    do
                    {
                        // This loop ends only when the data gets a 0x0D reply. Any other reply
                        // runs the 0x65 exchange below and then resends the same block; only that
                        // exchange counts retries.
                        Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                        nCommandBuffer[0] = nHW;
                        nCommandBuffer[1] = 0x50;

                        // For non-zero DeviceType, bytes 4–5 give the payload length nAddrScale +
                        // 2 in little-endian order; for 256-byte blocks that is 258, sent as 0x02,
                        // 0x01.
                        if (DeviceType != 0)
                        {
                            nCommandBuffer[4] = (byte)((nAddrScale + 2) & 0xFF);
                            nCommandBuffer[5] = (byte)((nAddrScale + 2) >> 8);
                        }

                        Passport.WriteCommand(nCommandBuffer);
                        System.Threading.Thread.Sleep(25);

                        // The sum is a plain int total of the block bytes, and only its low 16
                        // bits are stored. For example, 256 bytes of 0xFF total 65280 = 0xFF00 and
                        // are stored as 0x00, 0xFF.
                        nNumBytesWritten = 0;
                        for (int j = 0; j < nAddrScale; j++)
                        {
                            nNumBytesWritten += tProcessor.Firmware[nAddress + j];
                            nDataBuffer[j] = tProcessor.Firmware[nAddress + j];
                        }
                        nDataBuffer[nAddrScale] = (byte)(nNumBytesWritten & 0xFF);
                        nDataBuffer[nAddrScale + 1] = (byte)((nNumBytesWritten >> 8) & 0xFF);

                        // The byte count passed is 132, 528 or 264 by block size, covering the
                        // data, the two sum bytes and any padding left in nDataBuffer.
                        if (nAddrScale == 128)
                        {
                            Passport.WriteData(132, nDataBuffer);
                            System.Threading.Thread.Sleep(25);
                        }
                        else if (nAddrScale == 512)
                        {
                            Passport.WriteData(528, nDataBuffer);
                            System.Threading.Thread.Sleep(25);
                        }
                        else
                        {
                            Passport.WriteData(264, nDataBuffer);
                            System.Threading.Thread.Sleep(25);
                        }

                        Passport.Read(ref nMessageBuffer);

                        if (nMessageBuffer.Length > 0 && nMessageBuffer[0] == 0x0D)
                            break;

                        // Recovery exchange: 0x65 is resent until a 0x0D reply arrives, or the
                        // method returns -3 after MAX_RETRIES tries; the block is then written
                        // again.
                        nRetryCnt = 0;
                        do
                        {
                            if (nRetryCnt++ >= MAX_RETRIES)
                                return -3;

                            Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                            nCommandBuffer[0] = nHW;
                            nCommandBuffer[1] = 0x65;
                            Passport.WriteCommand(nCommandBuffer);
                            System.Threading.Thread.Sleep(25);
                            Passport.Read(ref nMessageBuffer);
                        } while (nMessageBuffer.Length <= 0 || nMessageBuffer[0] != 0x0D);

                    } while (true);
                    // Reported only after a block is acknowledged, so the bar never runs ahead of
                    // the device.
                    backgroundWorker.ReportProgress(i);
                }

                // process addenda
                if (tProcessor.Type == 0)
                {
                    // For the Type 0 processor, the EEPROM copy read at the start gets the new
                    // version and is written back as its first 0x4B bytes. The listed DeviceTypes
                    // fall into two layouts. One puts Major at 17 and Minor from 21 and zeroes
                    // bytes from 23. The other puts Major at 19 and Minor from 20 and zeroes bytes
                    // from 31. Both zero byte 1. Any other DeviceType leaves the EEPROM untouched.
                    switch (DeviceType)
                    {
                        case 3:
                        case 22:
                        case 32:
                        case 33:
                        case 34:
                        case 36:
                        case 51:
                        case 53:
                            Addenda[17] = tProcessor.Version.Major;
                            WriteNumberToBuffer(ref Addenda, 21, tProcessor.Version.Minor);

                            System.Threading.Thread.Sleep(100);
                            Addenda[1] = 0;
                            for (int j = 23; j < Addenda.Length; j++)
                            {
                                Addenda[j] = 0x00;
                            }
                            Passport.WriteEEPROM(0x00, Addenda, 0x00, 0x4B);
                            System.Threading.Thread.Sleep(100);
                            break;
                        case 5:
                        case 8:
                        case 11:
                        case 37:
                            Addenda[19] = tProcessor.Version.Major;
                            WriteNumberToBuffer(ref Addenda, 20, tProcessor.Version.Minor);

                            System.Threading.Thread.Sleep(100);
                            Addenda[1] = 0;
                            for (int j = 31; j < Addenda.Length; j++)
                            {
                                Addenda[j] = 0x00;
                            }
                            Passport.WriteEEPROM(0x00, Addenda, 0x00, 0x4B);
                            System.Threading.Thread.Sleep(100);
                            break;
                    }
                }

                //success
                nRet = 0;
                // Sets the bar to its maximum once every block and any addenda write have
                // succeeded.
                backgroundWorker.ReportProgress(nLength);

            }
            catch (Exception e)
            {
                // The failure is sent to the desktop tagged with the serial number and method
                // name, and -4 is returned.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), e), true);
            }
            return nRet;
        }

        /// <summary>
        /// Handles sending the commands to program the display processor 
        /// </summary>
        private int ProgramDisplayProcessor(ProcessorInfo tProcessor)
        {
            // Returns -4 if an exception is caught below.
            int nRet = -4;
            try
            {
                // The signature read from target 0x02 goes, with the firmware array by ref, to
                // ResizeFirmware before any block is taken from it.
                tProcessor.Signature = ReadSignature(0x02);
                ResizeFirmware(tProcessor.Signature, ref tProcessor.Firmware);

                byte[] nMessageBuffer = new byte[Passport.ReadDataSize];
                // 88 bytes go out per block, though only 64 data bytes and 2 sum bytes are filled.
                byte[] nDataBuffer = new byte[88];
                byte[] nCommandBuffer = new byte[Passport.WriteCmdSize];
                // 112 blocks of 64 bytes read the first 7168 firmware bytes; a shorter array
                // throws inside the try and gives -4.
                int nAddrScale = 64;
                int nLength = 112;
                int nPages = tProcessor.Firmware.Length / nLength;

                progressBar.Maximum = nLength;

                // Command 0x64 goes to target 0x88 over the Passport command channel; from here
                // on, traffic to this processor uses PutChar and GetChar.
                Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                nCommandBuffer[0] = 0x88;
                nCommandBuffer[1] = 0x64;
                Passport.WriteCommand(nCommandBuffer);
                Passport.Read(ref nMessageBuffer);

                Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                // 0x7E, 0x55 goes out through PutChar with a count of 1, and Flush follows before
                // the first handshake.
                nCommandBuffer[0] = 0x7E;
                nCommandBuffer[1] = 0x55;
                PutChar(nCommandBuffer, 1);
                Flush();

                Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);

                // Handshake 0x45 until a reply starts with 0x0D. The inner while polls GetChar
                // until it gets data, and only the outer loop counts attempts toward the -1
                // result.
                int nRetryCnt = 0;
                do
                {
                    if (nRetryCnt++ >= MAX_RETRIES)
                        return -1;

                    PutChar(0x45);
                    nMessageBuffer = GetChar();
                    while (nMessageBuffer.Length == 0)
                    {
                        nMessageBuffer = GetChar();
                    }

                } while (nMessageBuffer[0] != 0x0D);

                Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                nRetryCnt = 0;
                // Command 0x41 is sent with a PutChar count of 2. Bytes 1–2 are still zero from
                // the Clear above. Running out of attempts returns -2.
                do
                {
                    if (nRetryCnt++ >= MAX_RETRIES)
                        return -2;

                    nCommandBuffer[0] = 0x41;
                    PutChar(nCommandBuffer, 0x02);
                    nMessageBuffer = GetChar();
                    while (nMessageBuffer.Length == 0)
                    {
                        nMessageBuffer = GetChar();
                    }

                } while (nMessageBuffer[0] != 0x0D);

                int i = 0;
                int nAddress = 0;
                int nNumBytesWritten = 0;
                // Block i starts at i × 64, so the last block (i = 111) covers offsets 7104–7167.
                for (i = 0; i < nLength; i++)
                {
                    nAddress = i * nAddrScale;

                    do
                    {
                        // write block of data
                        Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                        nCommandBuffer[0] = 0x50;
                        PutChar(nCommandBuffer, nAddrScale + 2);
                        // Same sum rule as the interface path: an int total of the 64 bytes, with
                        // its low 16 bits stored at indexes 64 and 65.
                        nNumBytesWritten = 0;
                        for (int j = 0; j < nAddrScale; j++)
                        {
                            nDataBuffer[j] = tProcessor.Firmware[nAddress + j];
                            nNumBytesWritten += nDataBuffer[j];
                        }

                        nDataBuffer[nAddrScale] = (byte)(nNumBytesWritten & 0xFF);
                        nDataBuffer[nAddrScale + 1] = (byte)((nNumBytesWritten >> 8) & 0xFF);

                        Passport.WriteData(88, nDataBuffer);
                        System.Threading.Thread.Sleep(25);

                        nMessageBuffer = GetChar();
                        while (nMessageBuffer.Length == 0)
                        {
                            nMessageBuffer = GetChar();
                        }

                        // A 0x0D reply moves on to the next block; any other reply runs the 0x65
                        // recovery (-3 after MAX_RETRIES tries) and resends the same block.
                        if (nMessageBuffer[0] == 0x0D)
                            break;

                        nRetryCnt = 0;
                        do
                        {
                            if (nRetryCnt++ >= MAX_RETRIES)
                                return -3;

                            PutChar(0x65);
                            nMessageBuffer = GetChar();
                            while (nMessageBuffer.Length == 0)
                            {
                                nMessageBuffer = GetChar();
                            }

                        } while (nMessageBuffer[0] != 0x0D);

                    } while (true);
                    // Progress advances once per acknowledged block.
                    backgroundWorker.ReportProgress(i);
                }

                //success
                nRet = 0;
                backgroundWorker.ReportProgress(nLength);

            }
            catch (Exception e)
            {
                // Reports the exception and leaves nRet at -4.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), e), true);
            }
            return nRet;
        }

        /// <summary>
        /// Handles sending the commands to program the receiver processor 
        /// </summary>
        private int ProgramReceiverProcessors(ProcessorInfo tProcessor)
        {
            int nRet = -4;

            try
            {
                // DeviceTypes 5, 8, 11 and 37 program over the character-level antenna path; every
                // other DeviceType uses the bulk 0x8E/0x8F record path in the else branch.
                if (DeviceType == 5
                    || DeviceType == 8
                    || DeviceType == 11
                    || DeviceType == 37)
                {
                    // Unlike the display path, the signature is read from the register given by
                    // tProcessor.Type.
                    tProcessor.Signature = ReadSignature(tProcessor.Type);
                    ResizeFirmware(tProcessor.Signature, ref tProcessor.Firmware);

                    byte[] nMessageBuffer = new byte[Passport.ReadDataSize];
                    byte[] nDataBuffer = new byte[132];
                    byte[] nCommandBuffer = new byte[Passport.WriteCmdSize];

                    int nAddress = 0;
                    byte nAcknowledge = 0;
                    // 240 blocks of 128 bytes cover 30720 firmware bytes. The address sent to the
                    // device is the byte offset halved, for example byte 640 goes out as 320.
                    int nAddrScale = 128;
                    int nLength = 240;
                    int nPages = tProcessor.Firmware.Length / nLength;
                    byte nRetry = 0;

                    bool bOkToFastProgram = false;
                    bool bCanEnterM3 = false;

                    progressBar.Maximum = nLength;

                    // Command 0x72 to target 0x88 through the Passport command channel comes
                    // before entering M3 mode.
                    Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                    nCommandBuffer[0] = 0x88;
                    nCommandBuffer[1] = 0x72;
                    Passport.WriteCommand(nCommandBuffer);
                    Passport.Read(ref nMessageBuffer);

                    // Type 3 enters M3 mode with 0x46; other types use 0x44. Each gets up to 50
                    // attempts 100 ms apart, about 5 s, before -1.
                    if (tProcessor.Type == 3)
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            if (EnterM3Mode(0x46) == 0x46)
                            {
                                bCanEnterM3 = true;
                                break;
                            }
                            else
                                System.Threading.Thread.Sleep(100);
                        }
                        if (!bCanEnterM3)
                            return -1;
                    }
                    else
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            if (EnterM3Mode(0x44) == 0x44)
                            {
                                bCanEnterM3 = true;
                                // After entry with 0x44, EEPROM byte 19 must read 0x55 or the
                                // method returns -5. An empty read throws on index 0 and ends in
                                // -4.
                                byte[] CalibrationByte = ReadAntennaEEPROM(19, 1);
                                if (CalibrationByte[0] == 0x55)
                                    break;
                                else
                                    return -5;
                            }
                            else
                                System.Threading.Thread.Sleep(100);
                        }
                        if (!bCanEnterM3)
                            return -1;

                        PutChar(0x53);
                        nRetry = WaitForEcho();
                        // 0x53 asks the antenna for its loader. A loader that answers 6 or less
                        // has the fast-load function, which enables fast programming.
                        if (nRetry <= 6)
                        {
                            // One extra pass is added (241 in all); the last index goes back to
                            // address 0, so that block is written again after the rest.
                            bOkToFastProgram = true;
                            nLength += 1;
                            progressBar.Maximum = nLength;
                        }
                    }

                    for (int i = 0; i < nLength; i++)
                    {
                        int addr;
                        // With fast programming, i = 240 maps to byte offset 0; otherwise i = 5
                        // gives 640, sent as word address 320.
                        if (bOkToFastProgram && i == nLength - 1)
                            addr = 0;
                        else
                            addr = i * nAddrScale;

                        nAddress = addr / 2;

                        do
                        {
                            // Each attempt at a block runs four steps: set the address with 0x41
                            // and wait for 0x0D, send 0x45 and wait for an acknowledge, write two
                            // 64-byte halves, then set the address again and finish with 0x6D. Any
                            // failed half or bad final acknowledge restarts all four steps.
                            Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);

                            int nRetryCount = 0;
                            do
                            {
                                if (nRetryCount++ >= MAX_RETRIES)
                                    return -2;

                                nCommandBuffer[0] = 0x41;
                                nCommandBuffer[1] = (byte)(nAddress & 0xFF);
                                nCommandBuffer[2] = (byte)((nAddress >> 8) & 0xFF);
                                PutChar(nCommandBuffer, 0x02);
                                System.Threading.Thread.Sleep(1);

                                // Polls GetChar up to 25 times, 1 ms apart. The last result, even
                                // an empty one, stays in nMessageBuffer for the while test.
                                for (int e = 0; e < 25; e++)
                                {
                                    byte[] nTempBuff;
                                    nTempBuff = GetChar();
                                    nMessageBuffer = nTempBuff;

                                    if (nTempBuff.Length == 0)
                                    {
                                        System.Threading.Thread.Sleep(1);
                                        continue;
                                    }
                                    break;
                                }

                            } while (nMessageBuffer.Length == 0 || nMessageBuffer[0] != 0x0D);

                            nRetryCount = 0;
                            do
                            {
                                if (nRetryCount++ >= MAX_RETRIES)
                                    return -3;

                                PutChar(0x45);
                                System.Threading.Thread.Sleep(25);

                                for (int e = 0; e < 25; e++)
                                {
                                    byte[] nTempBuff;
                                    nTempBuff = GetChar();
                                    nMessageBuffer = nTempBuff;

                                    if (nTempBuff.Length == 0)
                                    {
                                        System.Threading.Thread.Sleep(1);
                                        continue;
                                    }
                                    break;
                                }

                                // Type 3 acknowledges in the first reply byte; other types do so
                                // in the second. A reply of one byte or less becomes 0x0E, which
                                // keeps the loop going until a real 0x0D arrives or -3 is
                                // returned.
                                if (tProcessor.Type == 3 && nMessageBuffer.Length > 0)
                                    nAcknowledge = nMessageBuffer[0];
                                else
                                {
                                    if (nMessageBuffer.Length > 1)
                                        nAcknowledge = nMessageBuffer[1];
                                    else
                                        nAcknowledge = 0x0E;
                                }
                            } while (nAcknowledge != 0x0D);

                            bool bBlockFailed = false;
                            // The 128-byte block goes out as two halves, starting at addr and addr
                            // + 64.
                            for (int j = 0; j < 2; j++)
                            {
                                int m = addr + (j * 64);

                                Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                                // Uses 0x58 normally and whenever the address is 0, and '0' for
                                // later fast-mode blocks. In fast mode, block 0 and the final
                                // repeat at address 0 therefore both use 0x58.
                                if (!bOkToFastProgram || nAddress == 0)
                                    nCommandBuffer[0] = (byte)0x58;
                                else
                                    nCommandBuffer[0] = (byte)'0';
                                PutChar(nCommandBuffer, 64 + 2);

                                int nNumBytesWritten = 0;
                                // In fast mode, the first block sends AntennaLoadFunction bytes
                                // 0–127 in place of the firmware's first block; the extra last
                                // pass then writes firmware bytes 0–127 to address 0.
                                if (bOkToFastProgram && i == 0)
                                {
                                    for (int j1 = 0; j1 < 64; j1++)
                                    {
                                        nDataBuffer[j1] = (byte)(AntennaLoadFunction[m + j1]);
                                        nNumBytesWritten += nDataBuffer[j1];
                                    }
                                }
                                else
                                {
                                    for (int j1 = 0; j1 < 64; j1++)
                                    {
                                        nDataBuffer[j1] = (byte)(tProcessor.Firmware[m + j1]);
                                        nNumBytesWritten += nDataBuffer[j1];
                                    }
                                }
                                nDataBuffer[64] = (byte)(nNumBytesWritten & 0xFF);
                                nDataBuffer[64 + 1] = (byte)((nNumBytesWritten >> 8) & 0xFF);
                                // 88 bytes are written, with the data in 0–63 and the sum in
                                // 64–65.
                                Passport.WriteData(88, nDataBuffer);
                                System.Threading.Thread.Sleep(20);

                                for (int e = 0; e < 25; e++)
                                {
                                    byte[] nTempBuff;
                                    nTempBuff = GetChar();
                                    nMessageBuffer = nTempBuff;

                                    if (nTempBuff.Length == 0)
                                    {
                                        System.Threading.Thread.Sleep(5);
                                        continue;
                                    }
                                    break;
                                }
                                // Each half must be answered 0x79 within 25 polls 5 ms apart.
                                // Otherwise the continue below jumps to the do-while test, which
                                // is always true, and restarts this block from its address step.
                                if (nMessageBuffer.Length == 0 || nMessageBuffer[0] != 0x79)
                                {
                                    bBlockFailed = true;
                                    break;
                                }
                            }

                            if (bBlockFailed)
                                continue;

                            // The address is set again, with -2 after MAX_RETRIES tries, before
                            // 0x6D is sent for this block.
                            Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                            nRetryCount = 0;
                            do
                            {
                                if (nRetryCount++ >= MAX_RETRIES)
                                    return -2;

                                nCommandBuffer[0] = 0x41;
                                nCommandBuffer[1] = (byte)(nAddress & 0xFF);
                                nCommandBuffer[2] = (byte)((nAddress >> 8) & 0xFF);
                                PutChar(nCommandBuffer, 0x02);
                                System.Threading.Thread.Sleep(1);

                                for (int e = 0; e < 25; e++)
                                {
                                    byte[] nTempBuff;
                                    nTempBuff = GetChar();
                                    nMessageBuffer = nTempBuff;

                                    if (nTempBuff.Length == 0)
                                    {
                                        System.Threading.Thread.Sleep(1);
                                        continue;
                                    }
                                    break;
                                }
                            } while (nMessageBuffer.Length == 0 || nMessageBuffer[0] != 0x0D);

                            PutChar(0x6D);
                            System.Threading.Thread.Sleep(5);

                            for (int e = 0; e < 25; e++)
                            {
                                byte[] nTempBuff;
                                nTempBuff = GetChar();
                                nMessageBuffer = nTempBuff;

                                if (nTempBuff.Length == 0)
                                {
                                    System.Threading.Thread.Sleep(1);
                                    continue;
                                }
                                break;
                            }

                            // A reply too short to hold the acknowledge, or an acknowledge other
                            // than 0x0D, restarts the block; only 0x0D moves on to the next one.
                            if (tProcessor.Type == 3 && nMessageBuffer.Length > 0)
                                nAcknowledge = nMessageBuffer[0];
                            else
                            {
                                if (nMessageBuffer.Length > 1)
                                    nAcknowledge = nMessageBuffer[1];
                                else
                                    continue;
                            }

                            if (nAcknowledge == 0x0D)
                                break;

                        } while (true);
                        backgroundWorker.ReportProgress(i);
                    }

                    //success
                    nRet = 0;
                    // Sets the bar to its maximum, 240 or 241 blocks.
                    backgroundWorker.ReportProgress(nLength);

                }
                else
                {
                    byte[] nMessageBuffer = new byte[Passport.ReadDataSize];
                    byte[] nDataBuffer = new byte[280];
                    byte[] nCommandBuffer = new byte[Passport.WriteCmdSize];
                    int nPages = tProcessor.Firmware.Length / 100;
                    int nAddress = 0;
                    int nNumBytesWritten = 0;

                    // Splits FirmwareLength into 260-byte records. For example, 1000 bytes give
                    // ceil(1000/260) = 4 records, the last carrying 1000 % 260 = 220 bytes.
                    int nNumCmds = (int)Math.Ceiling((double)tProcessor.FirmwareLength / 260d);
                    int nNumTrailingBytes = tProcessor.FirmwareLength % 260;

                    progressBar.Maximum = nNumCmds;
                    backgroundWorker.ReportProgress(0);

                    // Command 0x8E is retried after each non-0x0D reply with a 100 ms pause. The
                    // counter starts at 50 and -1 comes only once it reaches 0, so there are 51
                    // attempts in all.
                    int nRetryCnt1 = 50;
                    while (true)
                    {
                        Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                        nCommandBuffer[0] = 0x8E;
                        Passport.WriteCommand(nCommandBuffer);
                        Passport.Read(ref nMessageBuffer);
                        if (nMessageBuffer.Length != 0 && nMessageBuffer[0] == 0x0D)
                            break;
                        else
                        {
                            if (nRetryCnt1 > 0)
                            {
                                nRetryCnt1--;
                                System.Threading.Thread.Sleep(100);
                            }
                            else
                                return -1;
                        }
                    }

                    Array.Clear(nCommandBuffer, 0, nCommandBuffer.Length);
                    // 0x8F goes out once, and its reply is not read before the first record.
                    nCommandBuffer[0] = 0x8F;
                    Passport.WriteCommand(nCommandBuffer);

                    for (int i = 0; i < nNumCmds; i++)
                    {
                        int nByteCnt;
                        // Every record carries 260 bytes except a partial final one; when the
                        // length divides evenly, the last record is full too.
                        if (i < nNumCmds - 1 || nNumTrailingBytes == 0)
                            nByteCnt = 260;
                        else
                            nByteCnt = nNumTrailingBytes;

                        // write block of data
                        Array.Clear(nDataBuffer, 0, nDataBuffer.Length);
                        // Record layout: a 2-byte little-endian length, then data from offset 2,
                        // zero padding from the Clear, and the sum of bytes 0–261 at 262–263. A
                        // 220-byte record starts 0xDC, 0x00.
                        nDataBuffer[0] = (byte)(nByteCnt & 0xFF);
                        nDataBuffer[1] = (byte)(nByteCnt >> 8);

                        for (int j = 0; j < nByteCnt; j++)
                        {
                            nDataBuffer[j + 2] = tProcessor.Firmware[nAddress + j];
                        }

                        nAddress += nByteCnt;

                        nNumBytesWritten = 0;
                        for (int j = 0; j < 262; j++)
                        {
                            nNumBytesWritten += nDataBuffer[j];
                        }

                        nDataBuffer[262] = (byte)(nNumBytesWritten & 0xFF);
                        nDataBuffer[263] = (byte)((nNumBytesWritten >> 8) & 0xFF);

                        // The record is resent until a reply starts with 0x0D; this loop keeps no
                        // retry count.
                        do
                        {
                            Passport.WriteData(264, nDataBuffer);
                            Passport.Read(ref nMessageBuffer);
                        } while (nMessageBuffer.Length == 0 || nMessageBuffer[0] != 0x0D);

                        backgroundWorker.ReportProgress(i);
                    }

                    // When the image divides evenly into 260-byte records, one extra all-zero
                    // 264-byte record, with length field 0, follows the last full one.
                    if (nNumTrailingBytes == 0)
                    {
                        Array.Clear(nDataBuffer, 0, nDataBuffer.Length);
                        Passport.WriteData(264, nDataBuffer);
                        Passport.Read(ref nMessageBuffer);
                    }

                    //success
                    nRet = 0;
                    backgroundWorker.ReportProgress(nNumCmds);

                }

            }
            catch (Exception e)
            {
                // Reports the exception and leaves nRet at -4.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), e), true);
            }
            return nRet;
        }

        /// <summary>
        /// Reads data from the antenna EEPROM
        /// </summary>
        /// <param name="Addr">Start address of read</param>
        /// <param name="nBytes">Number of bytes to read</param>
        /// <returns>Byte array with requested data</returns>
        private byte[] ReadAntennaEEPROM(int Addr, int nBytes)
        {
            bool EnterProcessorMode = false;
            // The device is addressed in 16-bit words, so Addr is halved. For an odd Addr such as
            // 19, word 9 is selected and its first byte is read and flushed below.
            int nAddress = Addr / 2;
            byte[] nDataBuffer = new byte[nBytes];
            byte[] nCommandBuffer = new byte[4];
            // Clears pending input before the M3 entry attempts.
            Flush();

            // Up to 50 attempts at M3 entry with 0x44, 100 ms apart. Failure returns an empty
            // array, which callers test through Length.
            for (int i = 0; i < 50; i++)
            {
                if (EnterM3Mode(0x44) == 0x44)
                {
                    EnterProcessorMode = true;
                    break;
                }
                else
                    System.Threading.Thread.Sleep(100);
            }

            if (!EnterProcessorMode)
                return new byte[0];

            byte nAddBytes1 = (byte)(nAddress & 0xFF);
            byte nAddBytes2 = (byte)((nAddress >> 8) & 0xFF);

            nCommandBuffer[0] = 0x41;
            nCommandBuffer[1] = nAddBytes1;
            nCommandBuffer[2] = nAddBytes2;

            PutChar(nCommandBuffer, 2);

            // The address command must be echoed with 0x0D or an empty array is returned.
            if (WaitForEcho() != 0x0D)
                return new byte[0];

            // For an odd Addr, one extra 0x64 read takes the even byte of the word; Flush below
            // discards its reply so data starts at Addr itself.
            if (Addr % 2 != 0)
            {
                PutChar(0x64);
                System.Threading.Thread.Sleep(10);
            }

            Flush();

            // Each byte is requested with 0x64, and only the first byte of the reply is kept.
            // About 100 empty polls 1 ms apart on any byte return an empty array, dropping bytes
            // already read.
            for (int i = 0; i < nBytes; i++)
            {
                int timeout = 0;
                PutChar(0x64);
                while (true)
                {
                    byte[] temp = GetChar();
                    if (temp.Length == 0)
                    {
                        if (timeout++ >= 100)
                        {
                            return new byte[0];
                        }
                        System.Threading.Thread.Sleep(1);
                        continue;
                    }
                    nDataBuffer[i] = temp[0];
                    break;
                }
            }

            return nDataBuffer;
        }

        /// <summary>
        /// Reads the antenna's minor and major version from EEPROM into the antenna slot of
        /// CurrentVersion. Returns 0 on success; -1 if M3 mode isn't entered, -2 if byte 19 isn't
        /// 0x55, -3 or -4 if the minor or major read fails, -5 if a blank major can't be inferred.
        /// </summary>
        private int GetAntennaVersion(byte Major, short Minor)
        {
            byte mjr = 0;
            short mnr = 0;

            bool EnterProcessorMode = false;

            for (int i = 0; i < 50; i++)
            {
                if (EnterM3Mode(0x44) == 0x44)
                {
                    EnterProcessorMode = true;
                    break;
                }
                else
                    System.Threading.Thread.Sleep(100);
            }

            if (!EnterProcessorMode)
                return -1;

            byte[] nCalBuff = ReadAntennaEEPROM(19, 1);
            if (nCalBuff.Length > 0 && nCalBuff[0] == 0x55)
            {
                nCalBuff = ReadAntennaEEPROM(259, 2);
                if (nCalBuff.Length == 2)
                {
                    // Minor is little-endian at addresses 259–260; bytes 0x2A, 0x00 give 42.
                    mnr = (short)(nCalBuff[1] << 8 | nCalBuff[0]);
                }
                else
                    return -3;

                nCalBuff = ReadAntennaEEPROM(1021, 1);
                if (nCalBuff.Length == 1)
                {
                    mjr = nCalBuff[0];
                }
                else
                    return -4;

                // A major of 0x00 or 0xFF is inferred from the minor: 15–30 means 6, and 35–73
                // means 4. Minor 42, for example, gives 4; minor 32 returns -5.
                if (mjr == 0x00 || mjr == 0xFF)
                {
                    if (mnr >= 15 && mnr <= 30)
                        mjr = 0x06;
                    else if (mnr >= 35 && mnr <= 73)
                        mjr = 0x04;
                    else
                        return -5;
                }

                CurrentVersion[(byte)PROCESSOR_REGISTER.REGISTER_ANTENNA_TYPE].Major = mjr;
                CurrentVersion[(byte)PROCESSOR_REGISTER.REGISTER_ANTENNA_TYPE].Minor = mnr;
            }
            else
                return -2;

            return 0;
        }

        /// <summary>
        /// Returns 0 if an existing calibration file passes its sum check, and 1 after a new file
        /// is written and verified. Otherwise it returns -1 for a failed EEPROM read, -2 for an
        /// EEPROM sum mismatch, -3 for a short decrypt, -4 for a sum mismatch after the round trip,
        /// and int.MinValue on exception.
        /// </summary>
        private int SaveCalibrationData()
        {
            int CalibrationMajorVerAddress = 22;
            int CalibrationDataStart = 17;
            int CalibrationDataLength = 244;
            int CalibrationSumAddress = 505;

            byte[] pCalibrationData = new byte[234];
            byte[] nDataBuffer = new byte[300];
            byte[] nCalBuff;
            int nLen;
            ushort nSum;
            ushort nSasquatch;

            FileEncryption f = new FileEncryption();
            // The file name uses the second space-separated word of serialNumberLabel, so "SN
            // 12345" gives "CalData - 12345.dat". This line runs outside the try, so a label
            // without a space throws to the caller.
            string szCalName = "CalData - " + serialNumberLabel.Text.Split(' ')[1] + ".dat";
            // The same instruct string is passed to every Encrypt and Decrypt call on this file.
            string instruct = "CALIBRATION_FILE_KEY_PLACEHOLDER";

            try
            {
                if (System.IO.File.Exists(szCalName) && f.Decrypt(szCalName, ref nDataBuffer, nDataBuffer.Length, instruct) >= 234)
                {
                    // Bytes 3..6 are read back as a little-endian 32-bit length; 234 gives
                    // 0xEA,0x00,0x00,0x00.
                    nLen = (nDataBuffer[6] << 24) | (nDataBuffer[5] << 16) | (nDataBuffer[4] << 8) | nDataBuffer[3];

                    // The stored sum covers nLen - 2 payload bytes starting at offset 7 and sits
                    // in the last two payload bytes. For nLen 234 that is bytes 7–238, with the
                    // sum at 239 (low) and 240 (high). The ushort total wraps modulo 65536.
                    nSum = 0;
                    for (int i = 0; i < nLen - 2; i++)
                    {
                        nSum += nDataBuffer[7 + i];
                    }

                    nSasquatch = (ushort)((nDataBuffer[7 + nLen - 1] << 8) | nDataBuffer[7 + nLen - 2]);

                    if (nSasquatch == nSum)
                    {
                        return 0;
                    }
                }

                // When no valid file exists, the antenna EEPROM is read: major at 22, 244
                // calibration bytes from 17, and their stored sum at 505–506.
                nCalBuff = ReadAntennaEEPROM(CalibrationMajorVerAddress, 1);
                byte major;
                if (nCalBuff.Length > 0)
                    major = nCalBuff[0];
                else
                    return -1;

                byte[] nEEPROMDataBuffer = ReadAntennaEEPROM(CalibrationDataStart, CalibrationDataLength);
                if (nEEPROMDataBuffer.Length < 244)
                {
                    return -1;
                }

                nCalBuff = ReadAntennaEEPROM(CalibrationSumAddress, 2);
                if (nCalBuff.Length < 2)
                {
                    return -1;
                }

                // The ushort sum of the 244 EEPROM bytes, modulo 65536, must equal the
                // little-endian value at 505–506, or -2 is returned.
                nSum = 0;
                for (int i = 0; i < nEEPROMDataBuffer.Length; i++)
                {
                    nSum += nEEPROMDataBuffer[i];
                }

                nSasquatch = (ushort)((nCalBuff[1] << 8) | nCalBuff[0]);
                if (nSasquatch != nSum)
                {
                    return -2;
                }

                // The 234-byte payload is 231 (0xE7) bytes from offset 10 of the EEPROM block
                // (address 27 on), then major at index 231, then the sum of indexes 0–231 at
                // 232–233.
                Array.Copy(nEEPROMDataBuffer, 0x0A, pCalibrationData, 0x00, 0xE7);
                pCalibrationData[0xE7] = major;
                nSum = 0;
                for (int i = 0; i < pCalibrationData.Length - 2; i++)
                {
                    nSum += pCalibrationData[i];
                }

                pCalibrationData[0xE8] = (byte)(nSum & 0xFF);
                pCalibrationData[0xE9] = (byte)((nSum >> 8) & 0xFF);

                // The file record is 241 bytes: antenna major, minor low and high bytes, the
                // payload length 234 as four little-endian bytes, and then the payload.
                nDataBuffer = new byte[pCalibrationData.Length + 7];
                nDataBuffer[0] = CurrentVersion[(byte)PROCESSOR_REGISTER.REGISTER_ANTENNA_TYPE].Major;
                nDataBuffer[1] = (byte)(CurrentVersion[(byte)PROCESSOR_REGISTER.REGISTER_ANTENNA_TYPE].Minor & 0xFF);
                nDataBuffer[2] = (byte)(CurrentVersion[(byte)PROCESSOR_REGISTER.REGISTER_ANTENNA_TYPE].Minor >> 8);
                nDataBuffer[3] = (byte)(pCalibrationData.Length & 0xFF);
                nDataBuffer[4] = (byte)((pCalibrationData.Length >> 8) & 0xFF);
                nDataBuffer[5] = (byte)((pCalibrationData.Length >> 16) & 0xFF);
                nDataBuffer[6] = (byte)((pCalibrationData.Length >> 24) & 0xFF);
                Array.Copy(pCalibrationData, 0, nDataBuffer, 7, pCalibrationData.Length);

                // The written file is decrypted again. It must yield more than 234 bytes and pass
                // the same sum check as an existing file, or -3 or -4 is returned.
                f.Encrypt(nDataBuffer, szCalName, instruct);
                if (f.Decrypt(szCalName, ref nDataBuffer, nDataBuffer.Length, instruct) <= 234)
                {
                    return -3;
                }

                nLen = (nDataBuffer[6] << 24) | (nDataBuffer[5] << 16) | (nDataBuffer[4] << 8) | nDataBuffer[3];

                nSum = 0;
                for (int i = 0; i < nLen - 2; i++)
                {
                    nSum += nDataBuffer[7 + i];
                }

                nSasquatch = (ushort)((nDataBuffer[7 + nLen - 1] << 8) | nDataBuffer[7 + nLen - 2]);

                if (nSasquatch != nSum)
                {
                    return -4;
                }

            }
            catch (Exception e)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), e), true);
                // Unlike the Program methods, a caught exception here returns int.MinValue.
                return int.MinValue;
            }

            return 1;
        }

        private int ProgramAudioFlash(ProcessorInfo tProcessor)
        {
            int nRet = -4;
            int nFlashPages;
            int nPagesToFlash;
            byte[] FlashBuffer;
            try
            {
                // Bytes per page actually filled: PageSize rounded down to a multiple of 256, so a
                // 264-byte page uses 256 bytes.
                nFlashPages = (Passport.AudioFlashInfo.PageSize / 256) * 256;

                // Pages needed is the ceiling of FirmwareLength / nFlashPages. For example, 1000
                // bytes at 256 give 3 full pages plus 232 bytes, so 4 pages, capped at NumPages so
                // no write goes past the flash.
                nPagesToFlash = tProcessor.FirmwareLength / nFlashPages;
                nPagesToFlash += (tProcessor.FirmwareLength % nFlashPages) > 0 ? 1 : 0;

                if (nPagesToFlash > Passport.AudioFlashInfo.NumPages)
                {
                    nPagesToFlash = Passport.AudioFlashInfo.NumPages;
                }

                // Buffer bytes from nFlashPages up to PageSize are never copied into and keep the
                // 0xFF fill below.
                FlashBuffer = new byte[Passport.AudioFlashInfo.PageSize];

                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = nPagesToFlash;
                backgroundWorker.ReportProgress(0);

                // erase audio flash
                if (!Passport.EraseAudioFlash())
                {
                    // An erase failure returns -2 before any page is written.
                    nRet = -2;
                    return nRet;
                }

                //Fill flash buffer with FF
                for (int i = 0; i < Passport.AudioFlashInfo.PageSize; i++)
                    FlashBuffer[i] = 0xFF;

                for (int i = 0; i < nPagesToFlash; i++)
                {
                    int nFileStartPos = i * nFlashPages;

                    // The final partial page copies the remaining bytes and pads with 0xFF. For a
                    // 1000-byte image, page 3 starts at 768, takes 1000 % 256 = 232 bytes, and
                    // bytes 232–255 become 0xFF.
                    if (tProcessor.Firmware.Length < (nFileStartPos + nFlashPages))
                    {
                        // total number of used bytes in flash page
                        int nUsedFlashPageBytes = tProcessor.Firmware.Length % nFlashPages;

                        // Copy firmware bytes to flash buffer
                        Array.Copy(tProcessor.Firmware, nFileStartPos, FlashBuffer, 0, nUsedFlashPageBytes);

                        // clear remaining bytes in flash buffer
                        for (int j = nUsedFlashPageBytes; j < nFlashPages; j++)
                            FlashBuffer[j] = 0xFF;
                    }
                    else
                    {
                        // Copy firmware bytes to flash buffer
                        Array.Copy(tProcessor.Firmware, nFileStartPos, FlashBuffer, 0, nFlashPages);
                    }

                    // write flash page
                    if (!Passport.WriteAudioFlashPage(i, FlashBuffer))
                    {
                        // A failed page write stops the method with -1, leaving later pages
                        // erased.
                        nRet = -1;
                        return nRet;
                    }

                    backgroundWorker.ReportProgress(i);
                }

                //success
                nRet = 0;
            }
            catch (Exception e)
            {
                // Reports the exception and leaves nRet at -4.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), e), true);
            }
            return nRet;
        }
    }
}
