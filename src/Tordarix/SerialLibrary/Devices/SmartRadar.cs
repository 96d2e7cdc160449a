/*
 * Drives a SmartRadar unit through its SmartCord base class. The constructor sets the unit's
 * identity, module list, flash geometry and an empty version table. Each operation first gets
 * access to a module with GetModuleAccess and then talks to it over m_cPort. A reply is collected
 * by waiting for one character and then reading until ReadChar returns false, and the text is then
 * checked for the "00" status (SERIAL_MODULE_SUCCESS). Unit settings and audio data pass through
 * XTEA.Decrypt with m_naTransferKey; audio is sent by XModem, and peripheral data goes out as raw
 * packets in the byte[][] shape that Peripheral_SetTransfer builds for Peripheral_Write. Most
 * methods return 0 on success and bare 18, 19 or 21 for refused access, failed send and bad reply,
 * while the erase methods return counts or negatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Microsoft.Win32;

namespace Tordarix.SerialLibrary.Devices
{
    /// <summary>
    /// Takes the port, module access, Bluetooth members and SectorHandler from its base class and
    /// overrides only the commands shown here.
    /// </summary>
    class SmartRadar : SmartCord
    {
        public SmartRadar() : base()
        {
            // USB vendor and product ids; the product id is PRODUCT_ID.SmartRadar, 0x0D.
            m_nVendorId = 0x22E3;
            m_nProductId = (int)SerialResources.PRODUCT_ID.SmartRadar;
            m_blDBExists = false;
            m_blBTExists = true;
            m_blSettings = true;
            // base() has already run, but m_strComPort and the keys below are assigned after this
            // call, so Device_GetSerialNumber sees them as the base constructor left them.
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = "";
            m_strBootVersion = "";

            // Both keys start empty. The settings and audio methods pass m_naTransferKey as it
            // stands at call time, so they use whatever key is assigned after construction.
            m_naTransferKey = new uint[] { };
            m_naRandomKey = new uint[] { };
            m_htRamCode = new System.Collections.Hashtable();
            m_lstModules = new List<int>()
            {
                (int)SerialResources.MODULES.BLUETOOTH,
                (int)SerialResources.MODULES.FLASH,
                (int)SerialResources.MODULES.XFLASH,
                (int)SerialResources.MODULES.ANTENNA_TEST,
            };
            DeviceVersions = new System.Collections.Hashtable();
            // VERSION_INFO is a struct, so each Hashtable.Add boxes its own copy; the five entries
            // are independent 0.0 versions.
            SerialResources.VERSION_INFO empty = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, empty);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, empty);
            DeviceVersions.Add(SerialResources.PROCESSORS.AUDIO, empty);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, empty);
            DeviceVersions.Add(SerialResources.PROCESSORS.ANTENNA, empty);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            // 0x72 = 114 sectors of 0x400 = 1024 bytes, 116,736 bytes from start address 0x3800
            // (14,336), with PacketSize 128.
            m_stFlash.NumSectors = 0x72;
            m_stFlash.SectorSize = 0x400;
            m_stFlash.StartAddress = 0x3800;
            m_stFlash.PacketSize = 128;
        }

        /// <summary>
        /// All three name overrides return the same PORT_SmartRadar text, "SmartRadar".
        /// </summary>
        public override string DevicePublicName()
        {
            return SerialResources.PORT_SmartRadar;
        }

        public override string DeviceName()
        {
            return SerialResources.PORT_SmartRadar;
        }

        public override string DeviceWSName()
        {
            return SerialResources.PORT_SmartRadar;
        }

        /// <summary>
        /// Sends 'g' and collects the whole reply. It strips the five-char status trailer, turns
        /// the remaining hex text into bytes, and returns them through XTEA.Decrypt in Settings.
        /// </summary>
        public override int GetUnitSettings(ref byte[] Settings)
        {
            List<char> settings = new List<char>();
            try
            {
                // Returns 18 when access is refused, 19 when 'g' can't be sent and 21 for a
                // missing or bad status; these equal ERROR.INVALID_ACCESS, SEND_FAILED and
                // RECEIVE_FAILED.
                if (GetModuleAccess(SerialResources.MODULES.FLASH))
                {
                    if (!SerialDeviceIO.WriteChar(m_cPort, 'g'))
                        return 19;
                    string strCommand = "";
                    char chResult = '\0';
                    // If no first character arrives, settings stays empty and the count check
                    // below returns 21.
                    if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                    {
                        settings.Add(chResult);
                        while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                            settings.Add(chResult);
                    }

                    // The last five chars are the status trailer and must contain "00". With fewer
                    // than five chars received, the status is treated as bad.
                    if (settings.Count < 5)
                        return 21;
                    foreach (char ch in settings.GetRange(settings.Count - 5, 5).ToArray())
                        strCommand += ch;
                    if (!strCommand.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                        return 21;
                    settings.RemoveRange(settings.Count - 5, 5);
                    // The remaining chars are hex pairs, so "1AFF" becomes {0x1A, 0xFF}. With an
                    // odd count, settings[i + 1] is out of range and the exception leaves through
                    // the catch; a non-hex char gives a FormatException the same way.
                    byte[] buffer = new byte[settings.Count / 2];
                    for (int i = 0; i < settings.Count; i += 2)
                        buffer[i / 2] = Byte.Parse(settings[i] + "" + settings[i + 1], System.Globalization.NumberStyles.HexNumber);
                    // Uses 35 rounds (DEFAULT_XTEA_ROUNDS) and the current transfer key. On every
                    // non-zero return, Settings keeps the caller's array.
                    Settings = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, buffer, m_naTransferKey);
                }
                else
                    return 18;
                return 0;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Write counterpart of GetUnitSettings, with the same 18, 19 and 21 return codes for
        /// refused access, failed send and bad reply.
        /// </summary>
        public override int SetUnitSettings(byte[] Settings)
        {
            try
            {
                if (GetModuleAccess(SerialResources.MODULES.FLASH))
                {
                    string strCommand = "", strResponse;
                    // The caller's bytes go through XTEA.Decrypt, the same call GetUnitSettings
                    // applies to what it reads, before they are hex-encoded.
                    byte[] buf = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, Settings, m_naTransferKey);

                    // The command is 'p' followed by two upper-case hex digits per byte: {0x0A,
                    // 0xFF} gives "p0AFF".
                    strCommand = 'p' + "";
                    for (int i = 0; i < buf.Length; i++)
                        strCommand += buf[i].ToString("X2");

                    if (!SerialDeviceIO.WriteString(m_cPort, strCommand))
                        return 19;

                    // The reply is only awaited after a fixed one-second pause.
                    System.Threading.Thread.Sleep(1000);

                    strResponse = "";
                    if (!SerialDeviceIO.WaitForStarResponse(m_cPort, ref strResponse))
                        return 21;
                    // GetUnitSettings accepts "00" anywhere in its trailer, but here the reply
                    // must equal "00" exactly.
                    if (!strResponse.Equals(SerialResources.SERIAL_MODULE_SUCCESS))
                        return 21;
                }
                else
                    return 18;
                return 0;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Dispatches on the processor and fills bMaj and uMin, returning 0 on success. GPS, XFLASH
        /// and any value without a case, such as TMA, reach the shared tail, which returns 23.
        /// </summary>
        public override int GetFirmwareVersion(SerialResources.PROCESSORS eProc, ref byte bMaj, ref ushort uMin)
        {
            string strDefentry = "0000";
            string strVersion = "";

            switch (eProc)
            {
                case SerialResources.PROCESSORS.BOOT:
                    // BOOT needs no I/O. The constructor sets m_strBootVersion to "", so "0000" is
                    // used until it is assigned. ProcessVersionString reads the first two chars as
                    // a decimal major and the rest as a decimal minor: "0312" gives 3.12 and
                    // "0000" gives 0.0.
                    strVersion = m_strBootVersion;
                    if (string.IsNullOrEmpty(strVersion))
                        strVersion = strDefentry;
                    SerialResources.VERSION_INFO vers = SerialResources.ProcessVersionString(strVersion);
                    bMaj = vers.Major;
                    uMin = vers.Minor;
                    return 0;
                case SerialResources.PROCESSORS.MAIN:
                    m_nResponse = 0x00;
                    try
                    {
                        if (GetModuleAccess(SerialResources.MODULES.FLASH))
                        {
                            if (!SerialDeviceIO.WriteChar(m_cPort, 'v'))
                                return 19;
                            
                            string strCommand = "";
                            char chResult = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                            {
                                strCommand += chResult;
                                while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                }
                            }
                            if (string.IsNullOrEmpty(strCommand) || !strCommand.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                                return 21;
                            // The version text is everything before the first '['. Its first four
                            // chars are the major as hex and the next four the minor as hex. For
                            // "0102000A[00]" the major is 0x0102, and element 0 of BitConverter's
                            // bytes, the low byte on a little-endian machine, gives 2; the minor
                            // is 0x000A, which is 10. A reply with "00" but no '[', or with fewer
                            // than eight chars before it, makes Substring throw.
                            string Version = strCommand.Substring(0, strCommand.IndexOf('['));
                            bMaj = System.BitConverter.GetBytes(Convert.ToUInt16(uint.Parse(Version.Substring(0, 4), System.Globalization.NumberStyles.HexNumber)))[0];
                            uMin = Convert.ToUInt16(uint.Parse(Version.Substring(4, 4), System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                            return 18;
                        return 0;
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                // These two cases leave the switch and fall to the shared tail.
                case SerialResources.PROCESSORS.GPS:
                case SerialResources.PROCESSORS.XFLASH:
                    break;
                case SerialResources.PROCESSORS.DISPLAY: 
                    m_nResponse = 0x00;
                    try
                    {
                        if (GetModuleAccess(SerialResources.MODULES.DISPLAY))
                        {
                            // DISPLAY takes two requests. The first reply must contain "[EFC0:",
                            // and the hex text between its first ':' and first ']', with spaces
                            // removed, becomes the address for the second request.
                            System.Threading.Thread.Sleep(100);
                            string strCommand = "#EFC0EFC1";
                            if (!SerialDeviceIO.WriteString(m_cPort, strCommand))
                                return 19;
                            System.Threading.Thread.Sleep(1000);
                            strCommand = "";
                            char chResult = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                            {
                                strCommand += chResult;
                                while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                }
                            }
                            if (!strCommand.Contains("[EFC0:"))
                                return 21;
                            string address = strCommand.Substring(strCommand.IndexOf(':') + 1, strCommand.IndexOf(']') - (strCommand.IndexOf(':') + 1));
                            address = address.Replace(" ", "");
                            int ad = System.Int32.Parse(address, System.Globalization.NumberStyles.HexNumber);
                            // The second request is "#" + address + (address + 15) as four hex
                            // digits, so "1234" gives "#12341243". A failed send here returns
                            // BAD_COMMAND, the same number 19 as a bare send failure.
                            strCommand = "#" + address + (ad + 15).ToString("X4");
                            if (!SerialDeviceIO.WriteString(m_cPort, strCommand))
                                return (int)SerialResources.COMMAND_CODE.BAD_COMMAND;
                            strCommand = "";
                            chResult = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                            {
                                strCommand += chResult;
                                while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                }
                            }
                            if (!strCommand.Contains("[" + address + ":"))
                                return 21;
                            string find = "[" + address + ":";
                            // The payload is the text between "[address:" and the first ']' in the
                            // reply. Spaces are stripped and it becomes bytes by hex pairs, as in
                            // GetUnitSettings.
                            strCommand = strCommand.Substring(strCommand.IndexOf(find) + find.Length, strCommand.IndexOf("]") - (strCommand.IndexOf(find) + find.Length));
                            strCommand = strCommand.Replace(" ", "");
                            byte[] buffer = new byte[strCommand.Length / 2];
                            for (int i = 0; i < strCommand.Length; i += 2)
                                buffer[i / 2] = Byte.Parse(strCommand[i] + "" + strCommand[i + 1], System.Globalization.NumberStyles.HexNumber);
                            // Among those bytes, collecting starts after a 0x5B ('[') and stops at
                            // the first 0x20 (space); bytes before any 0x5B are skipped.
                            bool parse = false;
                            List<byte> lstBytes = new List<byte>();
                            foreach (byte b in buffer)
                            {
                                if (b == 0x5B)
                                    parse = true;
                                else if (b == 0x20)
                                    break;
                                else if (parse)
                                    lstBytes.Add(b);
                            }

                            // The collected bytes are read as ASCII decimal digits, so "0312"
                            // gives major 3 and minor 12. If none were collected, bMaj and uMin
                            // keep the caller's values and 0 is still returned.
                            if (lstBytes.Count > 0)
                            {
                                string ver = SerialResources.StringFromByteArray(lstBytes.ToArray());
                                bMaj = Convert.ToByte(ver.Substring(0, 2));
                                uMin = Convert.ToUInt16(ver.Substring(2, 2));
                            }
                        }
                        else
                            return 18;
                        return 0;
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                case SerialResources.PROCESSORS.ANTENNA:
                    m_nResponse = 0x00;
                    try
                    {
                        if (GetModuleAccess(SerialResources.MODULES.ANTENNA_TEST))
                        {
                            // ANTENNA sends no command before this read, so any text the module
                            // has already sent is read and dropped before "Y" is sent.
                            string strCommand = "";
                            char chResult = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                            {
                                strCommand += chResult;
                                while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                }
                            }
                            bool timeout = false;
                            // "Y" is sent at most twice. The loop ends after a reply that is empty
                            // or contains '['; otherwise it pauses, sets timeout and sends once
                            // more, and that second pass always ends the loop.
                            while (true)
                            {
                                strCommand = "Y";
                                if (!SerialDeviceIO.WriteString(m_cPort, strCommand))
                                    return (int)SerialResources.COMMAND_CODE.BAD_COMMAND;
                                System.Threading.Thread.Sleep(500);

                                strCommand = "";
                                chResult = '\0';
                                if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                    while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                    {
                                        strCommand += chResult;
                                    }
                                }
                                if (string.IsNullOrEmpty(strCommand) || strCommand.Contains('[') || timeout)
                                    break;
                                else
                                {
                                    System.Threading.Thread.Sleep(500);
                                    timeout = true;
                                }
                            }
                            // Version takes the chars after the first '[' up to a space, then is
                            // left-padded to four: "[12 ]" gives "0012", which is major 0 and
                            // minor 12. With no '[' it pads "" to "0000", giving 0.0. With no
                            // space, "[12]" keeps the ']' as "012]", and converting the minor "2]"
                            // throws FormatException.
                            bool parse = false;
                            string Version = "";
                            foreach (char ch in strCommand)
                            {
                                if (ch == '[') {
                                    parse = true;
                                }
                                else if (ch == ' ') {
                                    break;
                                } else if (parse) { Version += ch.ToString(); }
                            }
                            // Complete Version
                            while (Version.Length < 4)
                                Version = "0" + Version;

                            bMaj = Convert.ToByte(Version.Substring(0, 2));
                            uMin = Convert.ToUInt16(Version.Substring(2, 2));
                        }
                        else
                            return 18;
                        return 0;
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                // Same 'v' exchange and parsing as MAIN, but through XFLASH module access.
                case SerialResources.PROCESSORS.AUDIO:
                    m_nResponse = 0x00;
                    try
                    {
                        if (GetModuleAccess(SerialResources.MODULES.XFLASH))
                        {
                            if (!SerialDeviceIO.WriteChar(m_cPort, 'v'))
                                return 19;
                          
                            string strCommand = "";
                            char chResult = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                            {
                                strCommand += chResult;
                                while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                                {
                                    strCommand += chResult;
                                }
                            }

                            if (string.IsNullOrEmpty(strCommand) || !strCommand.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                                return 21;
                            string Version = strCommand.Substring(0, strCommand.IndexOf('['));
                            bMaj = System.BitConverter.GetBytes(Convert.ToUInt16(uint.Parse(Version.Substring(0, 4), System.Globalization.NumberStyles.HexNumber)))[0];
                            uMin = Convert.ToUInt16(uint.Parse(Version.Substring(4, 4), System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                            return 18;
                        return 0;
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                case SerialResources.PROCESSORS.BLUETOOTH:
                    m_nResponse = 0x00;
                    try
                    {
                        // PSConfigure(true) is called only when m_blBTConfigure is false. If it
                        // fails, the result is FAILED_COMMAND (17), the same number as
                        // ERROR.BT_CONFIGURE_FAILED.
                        if (!m_blBTConfigure && !PSConfigure(true))
                            return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;

                        int nSize = 0;
                        // The size of the BT_VERSION entry is fetched first so the read buffer can
                        // be allocated. A failure at either step returns FAIL_READ (4) and leaves
                        // the code in m_nResponse.
                        m_nResponse = m_cBCSP.psGetSize((ushort)SerialResources.BLUETOOTH_ADDRESSES.BT_VERSION, ref nSize);
                        if (m_nResponse != (int)SerialResources.COMMAND_CODE.SUCCESS)
                            return (int)SerialResources.COMMAND_CODE.FAIL_READ;
                        ushort nUnitSize = (ushort)nSize;
                        byte[] bRead = new byte[nUnitSize];
                        m_nResponse = m_cBCSP.psRead((ushort)SerialResources.BLUETOOTH_ADDRESSES.BT_VERSION, ref bRead, ref nUnitSize);

                        if (m_nResponse != (int)SerialResources.COMMAND_CODE.SUCCESS)
                            return (int)SerialResources.COMMAND_CODE.FAIL_READ;

                        // The major is byte 0 and the minor is bytes 2 and 3 in the machine's byte
                        // order; byte 1 is not read. Fewer than four bytes make BitConverter
                        // throw.
                        bMaj = bRead[0];
                        uMin = BitConverter.ToUInt16(bRead, 2);
                    }
                    catch (System.Exception e)
                    {
                        throw e;
                    }
                    return 0;
            }
            // Shared tail for processors without a handler: both outputs are zeroed and
            // INVALID_COMMAND (23) is returned.
            bMaj = 0;
            uMin = 0;
            return (int)SerialResources.COMMAND_CODE.INVALID_COMMAND;
        }

        /// <summary>
        /// Sends 'e' and counts the progress dots until the bracketed status arrives.
        /// </summary>
        public override int Audio_Erase()
        {
            m_nResponse = 0x00;
            int SectorNumber = 0;
            if (GetModuleAccess(SerialResources.MODULES.XFLASH))
            {
                if (!SerialDeviceIO.WriteChar(m_cPort, 'e'))
                    return -1;
                
                string strResponse = "";
                byte byBit = 0;
                // The byte wait is checked before strResponse, so after the status is captured one
                // more byte is waited for before the loop ends. Each '.' calls SectorHandler and
                // adds 16, so five dots give 80.
                while (SerialDeviceIO.WaitForAnyByte(m_cPort, ref byBit) && string.IsNullOrEmpty(strResponse)) // 0x2E = '.' One sector is erased with this char.
                {
                    if (byBit == 0x2E)
                    {
                        SectorHandler();
                        SectorNumber += 16;
                    }
                    else if (byBit == 0x5B)
                    {
                        // A '[' starts the status, and chars up to ']' are collected into
                        // strResponse; any other byte is ignored.
                        char ch = '\0';
                        while (SerialDeviceIO.ReadChar(m_cPort, ref ch))
                        {
                            if (ch == ']')
                                break;
                            strResponse += ch;
                        }
                    }
                }
                // Returns 16 times the dot count when the status holds "00", otherwise -1. Refused
                // access gives -18, which is negative and so stays apart from any count.
                if (strResponse.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                    return SectorNumber;
                else
                    return -1;
            }
            return -18;
        }

        /// <summary>
        /// Sends 'w', then transfers the data by XModem and checks the status reply.
        /// </summary>
        public override int Audio_Write(byte[] Data, EventHandler PacketSentHandler)
        {
            m_nResponse = 0x00;
            const int XModem_Retry = 3;

            try
            {
                if (GetModuleAccess(SerialResources.MODULES.XFLASH))
                {
                    char chCommand = 'w';
                    string strCommand = "" + chCommand;

                    if (!SerialDeviceIO.WriteString(m_cPort, strCommand))
                        return 19;
                    System.Threading.Thread.Sleep(1000);

                    // Data goes through XTEA.Decrypt with the transfer key before the transfer, as
                    // in SetUnitSettings.
                    byte[] XData = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, Data, m_naTransferKey);

                    int nStatus = 0;
                    int nRetryCount = XModem_Retry;
                    XModem xModem;
                    // Up to XModem_Retry (3) attempts, each with a new XModem on m_strComPort and
                    // PacketSentHandler subscribed again. m_cPort is passed by ref, so the port
                    // after the call is whatever XmodemTransmit leaves there. A negative status
                    // counts as failure, and three failures return FAIL_XTRANSFER (12).
                    do
                    {
                        nStatus = 0x00;
                        xModem = new XModem(m_strComPort);
                        if (PacketSentHandler != null)
                            xModem.PacketSent += new EventHandler(PacketSentHandler);
                        nStatus = xModem.XmodemTransmit(XData, XData.Length, ref m_cPort);
                        if (nStatus >= 0)
                            break;
                        nRetryCount--;
                    } while (nRetryCount > 0);

                    if (nStatus < 0)
                        return (int)SerialResources.COMMAND_CODE.FAIL_XTRANSFER;

                    string strResponse = "";
                    // No star reply returns 21. A reply containing "00" returns SUCCESS (0), and
                    // any other reply returns FAIL_WRITE (6).
                    if (!SerialDeviceIO.WaitForStarResponse(m_cPort, ref strResponse))
                        return 21;

                    if (strResponse.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                        return (int)SerialResources.COMMAND_CODE.SUCCESS;
                    else
                        return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
                }
                else
                    return 18;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sends 'c' to the module given by eMod and counts '.' bytes until '!'. If the first '.'
        /// never comes, it returns -1.
        /// </summary>
        public override int Peripheral_Erase(SerialResources.MODULES eMod)
        {
            m_nResponse = 0x00;
            int sectors = 0;

            if (GetModuleAccess(eMod))
            {
                // Begin Erasing
                if (!SerialDeviceIO.WriteChar(m_cPort, 'c'))
                    return -1;
                System.Threading.Thread.Sleep(100);
                string strResponse = "";
                byte byBit = 0;
                int nUpdate = 0;

                if (SerialDeviceIO.WaitForChar(m_cPort, (char)0x2E))
                {
                    nUpdate++;
                    SectorHandler(); sectors++;
                    // Bytes other than '.' and '!' are skipped, with a 10 ms pause after each. On
                    // '!' (0x21) the remaining input is drained and strResponse is set to "[00]*",
                    // which holds "00" and so counts as success. If bytes stop before any '!',
                    // strResponse stays empty and the result is -1.
                    while (SerialDeviceIO.WaitForAnyByte(m_cPort, ref byBit) && string.IsNullOrEmpty(strResponse)) // 0x2E = '.' One sector is erased with this char.
                    {
                        if (byBit == 0x2E)
                        {
                            nUpdate++;
                            SectorHandler(); sectors++;
                        }
                        else if (byBit == 0x21)
                        {
                            // Read out entire buffer
                            while (SerialDeviceIO.ReadByte(m_cPort, ref byBit)) { }
                            strResponse = "[00]*";
                            break;
                        }

                        System.Threading.Thread.Sleep(10);
                    }
                }
                // The count includes the first dot, so '.', '.', '!' returns 2; sectors tracks the
                // same number.
                if (strResponse.Contains(SerialResources.SERIAL_MODULE_SUCCESS))
                    return nUpdate;
                else
                    return -1;
            }
            return -18;
        }

        /// <summary>
        /// Cuts Data into packets of at most 1000 bytes. 2500 bytes give 1000, 1000 and 500; 2000
        /// bytes give exactly two; empty Data gives one empty packet. It always returns 0.
        /// </summary>
        public override int Peripheral_SetTransfer(byte[] Data, ref byte[][] Transfer)
        {
            int nPackets = 0; // Number of packets that will be transfered.
            int nPerPacket = 1000;

            if (Data.Length < nPerPacket)
            {
                nPackets = 1;
            }
            else
            {
                nPackets = Data.Length / nPerPacket;
                if (Data.Length % nPerPacket != 0)
                    nPackets++;
            }

            Transfer = new byte[nPackets][];
            for (int i = 0; i < nPackets; i++)
            {
                int nCount = nPerPacket;
                // Only the last packet can be shorter; its length is whatever remains after i *
                // 1000 bytes.
                if ((Data.Length - (i * nCount)) < nCount)
                    nCount = Data.Length - (i * nCount);

                Transfer[i] = new byte[nCount];
                System.Array.Copy(Data, i * nPerPacket, Transfer[i], 0, Transfer[i].Length);
            }

            return 0;
        }

        /// <summary>
        /// Sends 'l' to the module given by eMod. The reply must contain "DOWNLOAD" in any letter
        /// case before any packet is written.
        /// </summary>
        public override int Peripheral_Write(byte[][] Transfer, SerialResources.MODULES eMod, EventHandler PageHandler)
        {
            m_nResponse = 0x00;

            try
            {
                if (GetModuleAccess(eMod))
                {
                    char chCommand = 'l';
                    if (!SerialDeviceIO.WriteChar(m_cPort, chCommand))
                        return 19;

                    System.Threading.Thread.Sleep(1000);

                    string strResponse = "";
                    char chResult = '\0';
                    if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref chResult))
                    {
                        strResponse += chResult;
                        while (SerialDeviceIO.ReadChar(m_cPort, ref chResult))
                        {
                            strResponse += chResult;
                        }
                    }
                    if (!strResponse.ToUpper().Contains("DOWNLOAD"))
                        return 21;

                    // Each packet is written as raw bytes, with no hex encoding or XTEA, followed
                    // by PageHandler(null, null) and a 100 ms pause. No reply is read between
                    // packets. PageHandler gets one more call after the loop, so n packets give n
                    // + 1 calls.
                    for (int i = 0; i < Transfer.Length; i++)
                    {
                        // StringFromByteArray counts the non-zero bytes, keeps that many bytes
                        // from the start and decodes them as ASCII.
                        System.Console.WriteLine(SerialResources.StringFromByteArray(Transfer[i]));
                        if (!SerialDeviceIO.WriteBytes(m_cPort, Transfer[i], Transfer[i].Length))
                            return (int)SerialResources.COMMAND_CODE.FAIL_WRITE_PAGE;

                        if (PageHandler != null)
                            PageHandler(null, null);

                        System.Threading.Thread.Sleep(100);
                    }
                    if (PageHandler != null)
                        PageHandler(null, null);

                    return 0;
                }
                else
                    return 18;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
    }
}
