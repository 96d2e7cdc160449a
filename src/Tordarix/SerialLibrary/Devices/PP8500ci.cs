using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Linq;
namespace Tordarix.SerialLibrary.Devices
{
    /// <summary>
    /// Driver for the 8500ci Plus radar detector. Each processor's firmware version is read over
    /// the serial link, and the settings block is read and written through XTEA with the transfer
    /// key. Every constructor in this family resets the full state. The transfer and random keys
    /// start empty, so they must be filled in before any XTEA call on this link.
    /// </summary>
    class PP8500ci : SerialDevice
    {
        #region Constructors

        /// <summary>
        /// PP8500ci
        /// Basic constructor
        /// </summary>  
        public PP8500ci()
        {
            #region Properties

            // Set the device vendor id for device detection
            this.m_nVendorId = 8931;

            // Set the device product id for device detection
            this.m_nProductId = 6;

            // Set whether the device database exists
            this.m_blDBExists = true;

            // Set whether the device bluetooth exists
            this.m_blBTExists = false;

            // Set whether the device supports settings
            this.m_blSettings = true;

            // Set the serial number
            this.m_strSerialNumber = this.Device_GetSerialNumber();

            #endregion

            #region Variables

            // Set the com port
            this.m_strComPort = string.Empty;

            // Set the boot version
            this.m_strBootVersion = string.Empty;

            // Set the transfer key
            this.m_naTransferKey = new uint[0];

            // Set the random key
            this.m_naRandomKey = new uint[0];

            // Set the RAMcode
            this.m_htRamCode = new System.Collections.Hashtable();

            // Set the module id list
            this.m_lstModules = new List<int>();
            // These are the module ids this model lists. The antenna version read also tries
            // ANTENNA_TEST, which is not listed here.
            this.m_lstModules.Add((int)SerialResources.MODULES.FLASH);
            this.m_lstModules.Add((int)SerialResources.MODULES.REPROG);
            this.m_lstModules.Add((int)SerialResources.MODULES.DISPLAY);
            this.m_lstModules.Add((int)SerialResources.MODULES.ANTENNA);
            this.m_lstModules.Add((int)SerialResources.MODULES.GPS);
            this.m_lstModules.Add((int)SerialResources.MODULES.RAMTEST);

            // Set the version hashtable
            this.DeviceVersions = new System.Collections.Hashtable();
            // All five processors share one default VERSION_INFO value until their real versions
            // are read.
            SerialResources.VERSION_INFO vsnNA = new SerialResources.VERSION_INFO();
            this.DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.ANTENNA, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.DISPLAY, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.GPS, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, vsnNA);

            // Initialize the connected state
            this.m_blConnected = false;

            // Initialize the module command
            this.m_nModuleCommand = -1;

            // Initialize the response
            this.m_nResponse = 0;

            #endregion

            #region Create the information structs

            // Create and configure the xflash struct
            this.m_stXFlash = new SerialResources.XFlash_Information();
            // These geometry values are related. 2048 pages of 528 bytes is 1081344 bytes, and 8
            // pages per sector gives 256 sectors' worth of pages, while NumSectors is set to 512.
            // 8448 packets of 128 bytes also equals 1081344 bytes, and 33 packets of 128 bytes is
            // 4224 bytes, which matches 8 pages of 528.
            this.m_stXFlash.NumPages = 2048;
            this.m_stXFlash.PageSize = 528;
            this.m_stXFlash.NumSectors = 512;
            this.m_stXFlash.PagePerSector = 8;
            this.m_stXFlash.NumPackets = 8448;
            this.m_stXFlash.PacketSize = 128;
            this.m_stXFlash.PacketPerSector = 33;

            // Create and configure the gps struct
            this.m_stGPS = new SerialResources.GPS_Information();
            // 248 pages of 256 bytes is 63488 bytes. CommandSize is one page plus 8 bytes.
            this.m_stGPS.NumPages = 248;
            this.m_stGPS.PageSize = 256;
            this.m_stGPS.CommandSize = 264;

            // Create and configure the flash struct
            this.m_stFlash = new SerialResources.Flash_Information();
            // The 114 sectors of 1024 bytes start at 14336 (0x3800), so the flash region ends at
            // 131072 (0x20000).
            this.m_stFlash.NumSectors = 114;
            this.m_stFlash.SectorSize = 1024;
            this.m_stFlash.StartAddress = 14336;
            this.m_stFlash.PacketSize = 128;

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// DevicePublicName()
        /// Return the Public Device name
        /// </summary>
        /// <returns>Device name</returns>
        public override string DevicePublicName()
        {
            // The public name is the same for all regions. Subclasses override only DeviceName and
            // DeviceWSName.
            return "8500ci Plus";
        }

        /// <summary>
        /// DeviceName()
        /// Return the Device name
        /// </summary>
        /// <returns>Device name</returns>
        public override string DeviceName()
        {
            return "8500ci Plus";
        }

        /// <summary>
        /// DeviceWSName()
        /// Return the Queryable WebService Device name
        /// </summary>
        /// <returns>Device WebService name</returns>
        public override string DeviceWSName()
        {
            return "8500ci_Plus";
        }

        /// <summary>
        /// RamCodeName()
        /// Return the RamCode name (Includes Device Name and BOOT Version)
        /// </summary>
        /// <returns>Device name</returns>
        public override string RamCodeName()
        {
            // The RAM code is looked up by web service name plus boot version, for example
            // "8500ci_Plus_" followed by the boot version. Before the boot version is set, the
            // name ends in a bare underscore.
            return this.DeviceWSName() + "_" + this.m_strBootVersion;
        }

        #endregion

        #region Functions

        /// <summary>
        /// GetFirmwareVersion()
        /// This function wil determine the requested processor and
        /// return its major and minor firmware version.
        /// </summary>
        /// <param name="eProc">Processor designation</param>
        /// <param name="bMaj">Major between 00 and FF</param>
        /// <param name="uMin">Minor between 0000 and FFFF</param>
        /// <returns>Successful [0] - Error</returns>
        public override int GetFirmwareVersion(SerialResources.PROCESSORS eProc, ref byte bMaj, ref ushort uMin)
        {
            // Initialize variables
            string strBuffer = "0000";

            // strVer is shared across cases. The BOOT and ANTENNA branches both assign it.
            string strVer = string.Empty;

            // Determine the processor
            SerialResources.PROCESSORS eProcessor = eProc;
            switch (eProcessor)
            {
                #region Boot Processor

                // The boot version is never read from the unit here. It comes only from the value
                // cached in m_strBootVersion.
                case SerialResources.PROCESSORS.BOOT:

                    // If version has already been cached, return it
                    strVer = this.m_strBootVersion;
                    if (string.IsNullOrEmpty(strVer))
                    {
                        // When nothing is cached, "0000" is parsed instead, so the caller gets
                        // version 0.0 rather than an error.
                        strVer = strBuffer;
                    }

                    // Parse results out and send back
                    SerialResources.VERSION_INFO vsnBoot = SerialResources.ProcessVersionString(strVer);
                    bMaj = vsnBoot.Major;
                    uMin = vsnBoot.Minor;
                    return (0);

                #endregion

                #region Main Processor

                // Reading the main version takes two steps. First, 8 bytes at 0x39FC hold an
                // encrypted pointer to the version string. Second, 0x10 bytes are read from that
                // address.
                case SerialResources.PROCESSORS.MAIN:

                    // Initialize the response
                    this.m_nResponse = 0;

                    // Process
                    try
                    {
                        // Attempt to access the unit
                        // Attempt to write the buffer location
                        if (this.GetModuleAccess(SerialResources.MODULES.FLASH))
                        {
                            // Define the command
                            string strCommand = 'r' + "000039FC0008";

                            // Send the command
                            if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }
                            else
                            {
                                // Get the response until the end (This will have the length of the command sent out)
                                string strResponse = string.Empty;
                                // The reply is hex text ending in a 5-character status trailer. A
                                // status containing "00" counts as success.
                                List<char> lstChar = new List<char>();
                                char chKey = '\0';

                                // Wait for some characters
                                if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                                {
                                    // Read the vcharacters from the port
                                    lstChar.Add(chKey);
                                    // Reading stops at the first ReadChar failure, so the end of
                                    // the reply is found by timeout, not by a length.
                                    while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                    {
                                        lstChar.Add(chKey);
                                    }
                                }

                                // Check for the STAR
                                if (lstChar.Count > 4)
                                {
                                    // The last 5 characters are the status trailer. They are
                                    // checked and then removed before the hex is decoded.
                                    foreach (char chStar in lstChar.GetRange(lstChar.Count - 5, 5).ToArray())
                                    {
                                        strResponse += chStar;
                                    }
                                    if (!strResponse.Contains("00"))
                                    {
                                        // Update the response
                                        return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                    }

                                    // Remove the star from the buffer
                                    lstChar.RemoveRange(lstChar.Count - 5, 5);

                                    // Convert the array to byte array
                                    byte[] arrBytes = new byte[lstChar.Count / 2];
                                    // Each pair of hex characters becomes one byte, so "3A"
                                    // becomes 0x3A. The payload must have an even length,
                                    // otherwise lstChar[i + 1] goes out of range.
                                    for (int i = 0; i < lstChar.Count; i += 2)
                                    {
                                        // Convert to binary bytes
                                        arrBytes[i / 2] = byte.Parse(lstChar[i] + lstChar[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                                    }

                                    // Once all the bytes are received, un-xtea the firmware version
                                    byte[] arrBinary = XTEA.Decrypt(35u, arrBytes, this.m_naTransferKey);

                                    // Create a string from the bytes after all the 0xFF's
                                    string strVersionAddress = string.Empty;
                                    // The decrypted pointer is rebuilt as uppercase hex. Leading
                                    // 0xFF padding appears as leading "F" characters.
                                    foreach (byte bBuffer in arrBinary)
                                    {
                                        strVersionAddress += bBuffer.ToString("X2");
                                    }

                                    // Remove all 0xFF's from string
                                    while (strVersionAddress.StartsWith("F"))
                                    {
                                        // This trims every leading 'F' nibble. An address whose
                                        // first real digit is F would therefore lose that digit
                                        // too.
                                        strVersionAddress = strVersionAddress.TrimStart('F');
                                    }

                                    // Verify string size
                                    if (string.IsNullOrEmpty(strVersionAddress))
                                    {
                                        // Update the response
                                        return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                    }

                                    // Define the command
                                    strCommand = 'r' + strVersionAddress + "0010";

                                    // Send the command
                                    if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                                    {
                                        // Update the response
                                        return ((int)SerialResources.ERROR.SEND_FAILED);
                                    }
                                    else
                                    {
                                        // Get the response until the end (This will have the length of the command sent out)
                                        strResponse = string.Empty;
                                        lstChar = new List<char>();
                                        chKey = '\0';

                                        // Wait for some characters
                                        if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                                        {
                                            // Read the vcharacters from the port
                                            lstChar.Add(chKey);
                                            while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                            {
                                                lstChar.Add(chKey);
                                            }
                                        }

                                        // Check for the STAR
                                        if (lstChar.Count > 4)
                                        {
                                            foreach (char chStar in lstChar.GetRange(lstChar.Count - 5, 5).ToArray())
                                            {
                                                strResponse += chStar;
                                            }
                                            if (!strResponse.Contains("00"))
                                            {
                                                // Update the response
                                                return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                            }

                                            // Remove the star from the buffer
                                            lstChar.RemoveRange(lstChar.Count - 5, 5);

                                            // Convert the array to byte array
                                            arrBytes = new byte[lstChar.Count / 2];
                                            for (int i = 0; i < lstChar.Count; i += 2)
                                            {
                                                // Convert to binary bytes
                                                arrBytes[i / 2] = byte.Parse(lstChar[i] + lstChar[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                                            }

                                            // Once all the bytes are received, un-xtea the firmware version
                                            arrBinary = XTEA.Decrypt(35u, arrBytes, this.m_naTransferKey);

                                            // Parse the version from the array
                                            bool blRead = false;
                                            // Bytes after '[' are collected until the first space.
                                            // With no '[' in the reply, nothing is collected and
                                            // the outputs are left unchanged.
                                            List<byte> lstBytes = new List<byte>();
                                            foreach (byte bBuffer in arrBinary)
                                            {
                                                if (bBuffer.CompareTo((byte)'[') == 0)
                                                {
                                                    blRead = true;
                                                }
                                                else if (bBuffer.CompareTo((byte)' ') == 0)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    // Check for enabled
                                                    if (blRead)
                                                    {
                                                        lstBytes.Add(bBuffer);
                                                    }
                                                }
                                            }

                                            // If there are bytes
                                            if (lstBytes.Count > 0)
                                            {
                                                // Convert the bytes
                                                string strFirmware = SerialResources.StringFromByteArray(lstBytes.ToArray());
                                                // The first two characters are the major and the
                                                // next two the minor, both read as decimal. "0412"
                                                // gives major 4 and minor 12.
                                                bMaj = Convert.ToByte(strFirmware.Substring(0, 2));
                                                uMin = Convert.ToUInt16(strFirmware.Substring(2, 2));
                                            }

                                            // Return result
                                            return ((int)SerialResources.ERROR.SUCCESS);
                                        }
                                        else
                                        {
                                            // Update the response
                                            return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                        }
                                    }
                                }
                                else
                                {
                                    // Update the response
                                    return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                }
                            }
                        }
                        else
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.INVALID_ACCESS);
                        }
                    }
                    catch
                    {
                        throw;
                    }

                #endregion

                #region GPS Processor

                // The GPS processor is asked with 'A' followed by a little-endian 16-bit word
                // count. It is then polled with 'n' once for each byte of the reply.
                case SerialResources.PROCESSORS.GPS:

                    // Initialize the response
                    this.m_nResponse = 0;

                    // Process
                    try
                    {
                        // Attempt to access the unit
                        // Attempt to write the buffer location
                        if (this.GetModuleAccess(SerialResources.MODULES.GPS))
                        {
                            // Create the command
                            List<byte> lstBytes = new List<byte>();
                            ushort usFormatted;
                            ushort usUnformatted = 20;
                            // 20 is halved to a word count of 10, sent as the bytes 0x0A, 0x00.
                            usFormatted = (ushort)(Math.Floor((double)(usUnformatted / 2)));

                            // Build the command
                            lstBytes.Add((byte)'A');
                            lstBytes.Add((byte)(usFormatted & 0x00FF));
                            lstBytes.Add((byte)((usFormatted >> 8) & 0x00FF));

                            // Send the command
                            if (!SerialDeviceIO.WriteBytes(this.m_cPort, lstBytes.ToArray(), lstBytes.Count))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }

                            // Wait for a return
                            byte bData = 0;
                            // This fails only when no byte arrives and the held value is not CR. A
                            // byte that does arrive is accepted whatever its value.
                            if ((!SerialDeviceIO.WaitForAnyByte(this.m_cPort, ref bData)) && ((byte)SerialResources.RESPONSES.CR != bData))
                            {
                                return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                            }

                            // Create a new command
                            lstBytes.Clear();
                            lstBytes.Add((byte)'n');

                            // Process the response
                            List<byte> lstReceived = new List<byte>();
                            // Three single 'n' polls produce the major byte and a two-byte minor.
                            // A read that fails stores 0, so the list always ends with exactly 3
                            // entries.
                            for (int i = 0; i < 3; i++)
                            {
                                // Send the command
                                if (!SerialDeviceIO.WriteBytes(this.m_cPort, lstBytes.ToArray(), lstBytes.Count))
                                {
                                    // Update the response
                                    return ((int)SerialResources.ERROR.SEND_FAILED);
                                }

                                // Get the response byte
                                bData = 0;
                                if (SerialDeviceIO.ReadByte(this.m_cPort, ref bData))
                                {
                                    // Add the byte to the buffer
                                    lstReceived.Add(bData);
                                }
                                else
                                {
                                    lstReceived.Add((byte)0);
                                }
                            }

                            // Process the result
                            if (lstReceived.Count != 3)
                            {
                                return ((int)SerialResources.ERROR.INVALID_SIZE);
                            }
                            else
                            {
                                // Process the result
                                byte[] arrBuffer = lstReceived.ToArray();
                                // The major is the raw byte value, not decimal text as in the
                                // other processors.
                                bMaj = arrBuffer[0];

                                // Process the minor
                                uMin = (ushort)ReadNumberFromBuffer(ref arrBuffer, 1, 2);

                                // Return result
                                return ((int)SerialResources.ERROR.SUCCESS);
                            }
                        }
                        else
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.INVALID_ACCESS);
                        }
                    }
                    catch
                    {
                        throw;
                    }

                #endregion

                #region Display Processor

                // The display version is also read in two steps. Address 0xEFC0–0xEFC1 holds a
                // pointer, and 16 bytes are then read from that pointer.
                case SerialResources.PROCESSORS.DISPLAY:

                    // Initialize the response
                    this.m_nResponse = 0;

                    // Process
                    try
                    {
                        // Attempt to access the unit
                        if (this.GetModuleAccess(SerialResources.MODULES.DISPLAY))
                        {
                            // Get the display version address
                            string strDisplayVersionAddress = "#EFC0EFC1";
                            if (!SerialDeviceIO.WriteString(this.m_cPort, strDisplayVersionAddress))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }

                            // Get the response until the end (This will have the length of the command sent out)
                            string strResponse = string.Empty;
                            char chKey = '\0';

                            // Wait for some characters
                            if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                            {
                                // Read the vcharacters from the port
                                strResponse += chKey;
                                while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                {
                                    strResponse += chKey;
                                }
                            }

                            // Check for Address
                            if (!strResponse.Contains("[EFC0:"))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                            }

                            // Trim the string
                            string strDisplayVersion = strResponse.Substring(strResponse.IndexOf(':') + 1, strResponse.IndexOf(']') - (strResponse.IndexOf(':') + 1));

                            // Trim all spaces
                            strDisplayVersion = strDisplayVersion.Replace(" ", string.Empty);

                            // Convert hex string to integer
                            int nDisplayVersion = int.Parse(strDisplayVersion, System.Globalization.NumberStyles.HexNumber);

                            // Build the new command
                            strDisplayVersionAddress = "#" + strDisplayVersion + (nDisplayVersion + 15).ToString("X4");
                            if (!SerialDeviceIO.WriteString(this.m_cPort, strDisplayVersionAddress))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }

                            // Get the response until the end (This will have the length of the command sent out)
                            strResponse = string.Empty;
                            chKey = '\0';

                            // Wait for some characters
                            if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                            {
                                // Read the vcharacters from the port
                                strResponse += chKey;
                                while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                {
                                    strResponse += chKey;
                                }
                            }

                            // Check for Address
                            if (!strResponse.Contains("[" + strDisplayVersion + ":"))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                            }

                            // Trim for the version
                            string strFindStart = "[" + strDisplayVersion + ":";
                            strResponse = strResponse.Substring(strResponse.IndexOf(strFindStart) + strFindStart.Length, strResponse.IndexOf("]") - (strResponse.IndexOf(strFindStart) + strFindStart.Length));

                            // Trim all spaces
                            strResponse = strResponse.Replace(" ", string.Empty);

                            // Convert the string hex to byte hex
                            byte[] arrBuffer = new byte[strResponse.Length / 2];
                            for (int i = 0; i < strResponse.Length; i += 2)
                            {
                                // Convert to binary bytes
                                arrBuffer[i / 2] = byte.Parse(strResponse[i] + strResponse[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                            }

                            // Parse the version from the array
                            bool blRead = false;
                            List<byte> lstBytes = new List<byte>();
                            foreach (byte bBuffer in arrBuffer)
                            {
                                if (bBuffer.CompareTo((byte)'[') == 0)
                                {
                                    blRead = true;
                                }
                                else if (bBuffer.CompareTo((byte)' ') == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    // Check for enabled
                                    if (blRead)
                                    {
                                        lstBytes.Add(bBuffer);
                                    }
                                }
                            }

                            // If there are bytes
                            if (lstBytes.Count > 0)
                            {
                                // Convert the bytes
                                string strFirmware = SerialResources.StringFromByteArray(lstBytes.ToArray());
                                // These are decimal text digits, as for the main processor.
                                // Non-digit bytes make Convert throw, and that exception is
                                // rethrown to the caller.
                                bMaj = Convert.ToByte(strFirmware.Substring(0, 2));
                                uMin = Convert.ToUInt16(strFirmware.Substring(2, 2));
                            }

                            // Return result
                            return ((int)SerialResources.ERROR.SUCCESS);
                        }
                        else
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.INVALID_ACCESS);
                        }
                    }
                    catch
                    {
                        throw;
                    }

                #endregion

                #region Antenna Processor

                // The antenna test module answers 'Y' directly with "[version ...". Only when that
                // access fails does the code fall back to the two-step memory read through the
                // antenna module.
                case SerialResources.PROCESSORS.ANTENNA:

                    // Initialize the response
                    this.m_nResponse = 0;

                    // Process
                    try
                    {
                        // Check for the antenna test module
                        if (this.GetModuleAccess(SerialResources.MODULES.ANTENNA_TEST))
                        {
                            // Send the command
                            string strCommand = "Y";
                            if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }

                            // Get the response until the end (This will have the length of the command sent out)
                            string strResponse = string.Empty;
                            char chKey = '\0';

                            // Wait for some characters
                            if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                            {
                                // Read the vcharacters from the port
                                strResponse += chKey;
                                while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                {
                                    strResponse += chKey;
                                }
                            }

                            // Parse the version from the array
                            bool blRead = false;
                            string strVersion = string.Empty;
                            foreach (char chBuffer in strResponse)
                            {
                                if (chBuffer.CompareTo('[') == 0)
                                {
                                    blRead = true;
                                }
                                else if (chBuffer.CompareTo(' ') == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    // Check for enabled
                                    if (blRead)
                                    {
                                        strVersion += chBuffer;
                                    }
                                }
                            }

                            // Check the length
                            while (strVersion.Length < 4) { strVersion = "0" + strVersion; }

                            // PArse the version
                            bMaj = Convert.ToByte(strVersion.Substring(0, 2));
                            uMin = Convert.ToUInt16(strVersion.Substring(2, 2));

                            // Return result
                            return ((int)SerialResources.ERROR.SUCCESS);
                        }
                        else if (this.GetModuleAccess(SerialResources.MODULES.ANTENNA))
                        {
                            // Give some time
                            Thread.Sleep(100);

                            // Clear the serial buffer
                            string strClear = string.Empty;
                            // This drains any output left over from switching modules, so that the
                            // address reply is not mixed with it.
                            SerialDeviceIO.WaitForStarResponse(this.m_cPort, ref strClear);

                            // Determine the address of the firmware version memory location
                            string strCommand = "#1D121D13";
                            if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                            {
                                // Update the response
                                return ((int)SerialResources.ERROR.SEND_FAILED);
                            }
                            else
                            {
                                // Give some time for the response
                                Thread.Sleep(1000);

                                // Get the response until the end (This will have the length of the command sent out)
                                string strResponse = string.Empty;
                                char chKey = '\0';

                                // Wait for some characters
                                if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                                {
                                    // Read the vcharacters from the port
                                    strResponse += chKey;
                                    while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                    {
                                        strResponse += chKey;
                                    }
                                }
                                Console.WriteLine(strResponse);
                                // Check for the address
                                string strFindStart = "[1D12:";
                                if (!strResponse.Contains(strFindStart))
                                {
                                    // Update the response
                                    return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                }

                                // Obtain the address
                                string address = strResponse.Substring(strResponse.IndexOf(strFindStart) + strFindStart.Length, strResponse.IndexOf(']', strResponse.IndexOf(strFindStart) + strFindStart.Length) - (strResponse.IndexOf(strFindStart) + strFindStart.Length));

                                // Trim all spaces
                                address = address.Replace(" ", string.Empty);

                                // Convert hex string to integer
                                int nAddress = int.Parse(address, System.Globalization.NumberStyles.HexNumber);

                                // Build the new command
                                strCommand = "#" + address + (nAddress + 15).ToString("X4");
                                if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                                {
                                    // Update the response
                                    return ((int)SerialResources.ERROR.SEND_FAILED);
                                }
                                else
                                {
                                    // Give some time for the response
                                    Thread.Sleep(100);

                                    // Get the response until the end (This will have the length of the command sent out)
                                    strResponse = string.Empty;
                                    chKey = '\0';

                                    // Wait for some characters
                                    if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                                    {
                                        // Read the vcharacters from the port
                                        strResponse += chKey;
                                        while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                                        {
                                            strResponse += chKey;
                                        }
                                    }

                                    // Check for the address
                                    strFindStart = "[" + address + ":";
                                    if (!strResponse.Contains(strFindStart))
                                    {
                                        // Update the response
                                        return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                                    }

                                    // Parse the string
                                    strVer = strResponse.Substring(strResponse.IndexOf(strFindStart) + strFindStart.Length, strResponse.IndexOf(']') - (strResponse.IndexOf(strFindStart) + strFindStart.Length));

                                    // Trim for the version
                                    strVer = strResponse.Substring(strResponse.IndexOf(strFindStart) + strFindStart.Length, strResponse.IndexOf("]") - (strResponse.IndexOf(strFindStart) + strFindStart.Length));

                                    // Trim all spaces
                                    strVer = strVer.Replace(" ", string.Empty);

                                    // Convert the string hex to byte hex
                                    byte[] arrBuffer = new byte[strVer.Length / 2];
                                    for (int i = 0; i < strVer.Length; i += 2)
                                    {
                                        // Convert to binary bytes
                                        arrBuffer[i / 2] = byte.Parse(strVer[i] + strVer[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                                    }

                                    // Parse the version from the array
                                    bool blRead = false;
                                    List<byte> lstBytes = new List<byte>();
                                    foreach (byte bBuffer in arrBuffer)
                                    {
                                        if (bBuffer.CompareTo((byte)'[') == 0)
                                        {
                                            blRead = true;
                                        }
                                        else if (bBuffer.CompareTo((byte)' ') == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // Check for enabled
                                            if (blRead)
                                            {
                                                lstBytes.Add(bBuffer);
                                            }
                                        }
                                    }

                                    // If there are bytes
                                    if (lstBytes.Count > 0)
                                    {
                                        string strFrimware = SerialResources.StringFromByteArray(lstBytes.ToArray());
                                        while (strFrimware.Length < 4) { strFrimware = "0" + strFrimware; }

                                        // Convert the bytes
                                        bMaj = Convert.ToByte(strFrimware.Substring(0, 2));
                                        uMin = Convert.ToUInt16(strFrimware.Substring(2, 2));
                                    }

                                    // Return result
                                    return ((int)SerialResources.ERROR.SUCCESS);
                                }
                            }
                        }
                        else
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.INVALID_ACCESS);
                        }
                    }
                    catch
                    {
                        throw;
                    }

                #endregion

                #region Default

                // Any processor without a case reports NOT_SUPPORTED and a version of 0.0.
                default:

                    bMaj = 0;
                    uMin = 0;
                    return ((int)SerialResources.ERROR.NOT_SUPPORTED);

                #endregion
            }
        }

        /// <summary>
        /// GetUnitSettings()
        /// This function retrieves the Detector Settings from the Temporary Flash memory
        /// </summary>
        /// <param name="Settings">Device Settings</param>
        /// <returns>Successful [0] - Error</returns>
        public override int GetUnitSettings(ref byte[] Settings)
        {
            // Process
            try
            {
                // Attempt to access the unit
                // Attempt to write the buffer location
                if (this.GetModuleAccess(SerialResources.MODULES.FLASH))
                {
                    // Define the command
                    if (!SerialDeviceIO.WriteChar(this.m_cPort, 'g'))
                    {
                        // Update the response
                        return ((int)SerialResources.ERROR.SEND_FAILED);
                    }
                    else
                    {
                        // Get the response until the end (This will have the length of the command sent out)
                        string strResponse = string.Empty;
                        List<char> lstChar = new List<char>();
                        char chKey = '\0';

                        // Wait for some characters
                        if (SerialDeviceIO.WaitForAnyChar(this.m_cPort, ref chKey))
                        {
                            // Read the vcharacters from the port
                            lstChar.Add(chKey);
                            while (SerialDeviceIO.ReadChar(this.m_cPort, ref chKey))
                            {
                                lstChar.Add(chKey);
                            }
                        }

                        // Verify the response length
                        if (lstChar.Count < 5)
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                        }

                        // Check for the STAR
                        foreach (char chStar in lstChar.GetRange(lstChar.Count - 5, 5).ToArray())
                        {
                            strResponse = strResponse + chStar;
                        }
                        if (!strResponse.Contains("00"))
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                        }

                        // Remove the star from the buffer
                        lstChar.RemoveRange(lstChar.Count - 5, 5);

                        // Convert the array to byte array
                        byte[] arrBytes = new byte[lstChar.Count / 2];
                        for (int i = 0; i < lstChar.Count; i += 2)
                        {
                            // Convert to binary bytes
                            arrBytes[i / 2] = byte.Parse(lstChar[i] + lstChar[i + 1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        }

                        // Once all the bytes are received, un-xtea the settings
                        Settings = XTEA.Decrypt(35u, arrBytes, this.m_naTransferKey);
                    }
                }
                // Incorrect access
                else
                {
                    // Update the response
                    return ((int)SerialResources.ERROR.INVALID_ACCESS);
                }

                // Return Success
                return ((int)SerialResources.ERROR.SUCCESS);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// SetUnitSettings()
        /// This function save the Detector from a Temporary Flash memory
        /// </summary>
        /// <param name="Settings">Device Settings</param>
        /// <returns>Successful [0] - Error</returns>
        public override int SetUnitSettings(byte[] Settings)
        {
            // Process
            try
            {
                // Attempt to access the unit
                if (this.GetModuleAccess(SerialResources.MODULES.FLASH))
                {
                    // Prepare the settings with XTEA
                    byte[] arrEncryptedSettings = XTEA.Decrypt(35u, Settings, this.m_naTransferKey);

                    // Define the command
                    char chCommand = 'p';
                    string strCommand = chCommand.ToString();
                    // 'p' is followed by two uppercase hex characters per byte. A 64-byte block
                    // makes a 129-character command.
                    for (int i = 0; i < arrEncryptedSettings.Length; i++)
                    {
                        strCommand = strCommand + arrEncryptedSettings[i].ToString("X2");
                    }

                    // Define the command
                    if (!SerialDeviceIO.WriteString(this.m_cPort, strCommand))
                    {
                        // Update the response
                        return ((int)SerialResources.ERROR.SEND_FAILED);
                    }
                    else
                    {
                        // Give some time
                        Thread.Sleep(1000);

                        // Get the response
                        string strResponse = string.Empty;

                        // Wait for the response
                        if ((SerialDeviceIO.WaitForStarResponse(this.m_cPort, ref strResponse)) && (strResponse.Equals("00")))
                        {
                            // Return Success
                            return ((int)SerialResources.ERROR.SUCCESS);
                        }
                        else
                        {
                            // Update the response
                            return ((int)SerialResources.ERROR.RECEIVE_FAILED);
                        }
                    }
                }
                // Incorrect access
                else
                {
                    // Update the response
                    return ((int)SerialResources.ERROR.INVALID_ACCESS);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
