/*
 * Drives a GPS receiver's flash through a UART passthrough over a bulk USB stream, using a framed
 * command and response protocol. Open switches the passthrough to mode 0 and calls LoadStarter. It
 * then reads the baseband chip type and configures that chip's clock from its RF chip and config
 * words, raises the baud rate, loads and starts the burner code, and opens the flash, which fills
 * flashDesc with capacity and sector layout. Erase and Write rely on that description; Load chains
 * Open, Erase, Write and Close. Every command goes through SendPacket and ReceivePacket, which
 * reuse fixed transmit and receive buffers, so exchanges must run one at a time.
 */
using System;
using System.Linq;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
    public partial class GPS : UARTPassthrough
    {
        /// <summary>
        /// Size of outPacket, the transmit buffer. A frame is the payload plus four bytes (two
        /// length bytes, one command byte, one checksum), so a payload can be at most 4092 bytes.
        /// </summary>
        private const          int  GPS_MAX_PACKET          = 4096;

        private const          int  ERASE_SUSPEND_MASK      = 0x0001;
        private const          int  ERASE_SUSPEND_SUPPORTED = 0x0001;
        private const          int  ERASE_SUSPEND_NOT_SUPPORTED = 0x0000;
        private const          int  SOFT_LOCK_UNLOCK_MASK      = 0x0002;
        private const          int  SOFT_LOCK_UNLOCK_SUPPORTED = 0x0002;
        private const          int  SOFT_LOCK_UNLOCK_NOT_SUPPORTED = 0x0000;
        private const          int  ERROR_BITS_MASK            = 0x0004;
        private const          int  ERROR_BITS_SUPPORTED       = 0x0000;
        private const          int  ERROR_BITS_NOT_SUPPORTED   = 0x0004;
        private const          int  SHARP_FLAVOR_MASK          = 0x0008;
        private const          int  SHARP_FLAVOR_ENABLED       = 0x0008;
        private const          int  SHARP_FLAVOR_DISABLED      = 0x0000;

        /// <summary>
        /// Baseband chip identifiers that Open compares with the byte returned by GetChipVersion. A
        /// value that matches none of Open's branches skips chip setup, and Open goes straight on
        /// to SetBaudRate.
        /// </summary>
        private const          byte  GSP3_BASEBAND_CHIP        = 0x30;         // '0'
        private const          byte  GSP2ELP_BASEBAND_CHIP     = 0x23;         // '#'
        private const          byte  GSP2LPX_BASEBAND_CHIP     = 0x26;         // '&'
        private const          byte  GSP3LT_BASEBAND_CHIP      = 0x35;         // '5'
        private const          byte  GSP3BT_BASEBAND_CHIP      = 0x36;         // '6'
        private const          byte  GSD4E_BASEBAND_CHIP       = 0x41;         // 'A'
        private const          byte  UNSUPPORTED_BASEBAND_CHIP = 0x00;

        /// <summary>
        /// RF chip identifiers compared with the byte from GetRFChipVersion. SetupGSP2LPXChip and
        /// SetupGSP3LTChip accept only 1 and SetupGSP3BTChip only 2. SetupGSP3Chip uses one table
        /// for 0 and another for any other value.
        /// </summary>
        private const          uint  GRF3W_RF_CHIP          = 0;
        private const          uint  GRF3I_RF_CHIP          = 1;
        private const          uint  GRF3BT_RF_CHIP         = 2;

        private const          byte ACK                     = 0x06;
        private const          byte NAK                     = 0x15;

        /// <summary>
        /// Chunk size used by Write and LoadBurner, and the size of the receive buffer. A Write
        /// chunk of 1024 data bytes becomes a 1032-byte payload, which fits the 4096-byte transmit
        /// buffer.
        /// </summary>
        private const          int   MAX_PACKET_SIZE        = 1024;

        private const          uint  GPS_CLOCK              = 49107000;

        /// <summary>
        /// Every request code is even and its reply code is the request plus one. SendPacket puts
        /// the request byte right after the length field, and each caller checks byte 0 of the
        /// reply against the matching code. In the layouts below, long and word are packed
        /// big-endian by PackDword and PackWord.
        /// </summary>
        private enum CommandCode
        {
            SET_BAUD_RATE = 0,                      // GPS --> baud rate=long
            CONFIRM_SET_BAUD_RATE = 1,              // GPS <-- '\x06'

            LOAD_RAM = 2,                           // GPS --> mem address offset=long,data
            CONFIRM_LOAD_RAM = 3,                   // GPS <-- '\x06'

            START_PROGRAM = 4,                      // GPS --> address=long    [address=addr of ramcode]
            CONFIRM_START_PROGRAM = 5,              // GPS <-- '\x06'

            SIRFFAM_OPEN = 6,                       // GPS --> chip select no=long,chip offset=long,reserved1=long,reserved2=long
            RESPONSE_SIRFFAM_OPEN = 7,              // GPS <-- result code=long,noChips=long,isEraseSuspendSupported=long,deviceName=cstr,
                                                    //        manufacturerName=cstr,deviceCode=word,deviceCodeExt1=word,deviceCodeExt2=word,
                                                    //        manufacturerCode=word,capacity=long,numSectorGroups=byte,sectorGroups=numSectorGroups*SECTOR_GROUP,
                                                    //        class=byte,extraData=word        [FLASH_DESC object]

            SIRFFAM_WRITE = 8,                      // GPS --> writeAddress=long,writeLength=long,writeData
            RESPONSE_SIRFFAM_WRITE = 9,             // GPS <-- result code=long

            SIRFFAM_READ = 10,                      // GPS --> readAddress=long,readLength=long
            RESPONSE_SIRFFAM_READ = 11,             // GPS <-- result code=long,readData

            SIRFFAM_ERASE_SECTOR_SET = 12,          // GPS --> eraseAddress=long,sectorSetOffset=long,sectorSetSize=long
            RESPONSE_SIRFFAM_ERASE_SECTOR_SET = 13, // GPS <-- result code=long

            SIRFFAM_CLOSE = 14,                     // GPS --> (none)
            RESPONSE_SIRFFAM_CLOSE = 15,            // GPS <-- result code=long

            SIRFFAM_GET_CAPACITY = 16,              // GPS --> (none)
            RESPONSE_SIRFFAM_GET_CAPACITY = 17,     // GPS <-- result code=long,capacity=long

            SIRFFAM_GET_NO_SECTOR_SETS = 18,        // GPS --> (none)
            RESPONSE_SIRFFAM_GET_NO_SECTOR_SETS = 19 ,  // GPS <-- result code=long,noSectorSets

            SIRFFAM_GET_SECTOR_SET_INFO = 20,    // GPS --> sectorSetNo = long
            RESPONSE_SIRFFAM_GET_SECTOR_SET_INFO = 21,   // GPS <-- result code = long, sectorSetOffset = long, sectorSetSize = long

            SIRFFAM_CHECK_REPROGRAM = 22,           // GPS --> reserved=long,startAddress=long[,endAddress=long]
            RESPONSE_SIRFFAM_CHECK_REPROGRAM = 23,  // GPS <-- result code=long

            SIRFFAM_CHECK_BLANK = 24,    // GPS --> AddressRange
            RESPONSE_SIRFFAM_CHECK_BLANK = 25,   // GPS <-- result code=long

            SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE = 26, // GPS --> size = long
            RESPONSE_SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE = 27,    // GPS <-- result code = long

            SIRFFAM_GET_VERSION = 28,       // GPS --> (none)
            RESPONSE_SIRFFAM_GET_VERSION = 29,  // GPS <-- result code=long,version=cstr

            SIRFFAM_CALCULATE_CRC16 = 30,   // GPS --> offset=long,count=long,initCRC=word
            RESPONSE_SIRFFAM_CALCULATE_CRC16 = 31,  // GPS <-- result code=long,CRC=word

            SIRFFAM_CREATE = 32,            // GPS --> startAddress=long,endAddress=long,rfChip=long
            RESPONSE_SIRFFAM_CREATE = 33,    // GPS <-- result code=long

            TARGET_MAY_EXIT = 34,       // GPS --> (none)
            RESPONSE_TARGET_MAY_EXIT = 35,  // GPS <-- '#'
      
            LOAD_STARTER = 36,              // GPS -->  mem address offset=long,data
            CONFIRM_LOAD_STARTER = 37,      // GPS <-- '\x06'

            SETUP_GSP2_CHIP = 38,           // GPS --> busClockDivider=byte : '0'<=busClockDivider<='2'
            CONFIRM_SETUP_GSP2_CHIP = 39,   // GPS <-- '\x06'

            SETUP_GSP2LPX_CHIP = 40,        // GPS -->    targetRFChip=word,ldoVoltage=byte,xbufOutput=byte,gaininfo0=byte,programPLL_PDIV=byte,
                                            //            programPLL_MDIV=byte,programPLL_NDIV=byte,programCTRLFLAGS=byte,unknown=byte        
            CONFIRM_SETUP_GSP2LPX_CHIP = 41, // GPS <-- '\x06'

            SETUP_GSP3_CHIP = 42,           // GPS --> target RF chip=word,ldoVoltage=byte,xbufOutput=byte,gaininfo0=byte,programPLL_PDIV=byte,
                                            //         programPLL_MDIV=byte,programPLL_NDIV=byte,programCTRLFLAGS=byte,unknown=byte
            CONFIRM_SETUP_GSP3_CHIP = 43,   // GPS <-- '\x06'

            GET_CHIP_VERSION = 44,          // GPS --> (none)
            RESPONSE_GET_CHIP_VERSION = 45, // GPS <-- basebandChip=byte

            GET_RF_CHIP_VERSION = 46,       // GPS --> (none)
            RESPONSE_GET_RF_CHIP_VERSION = 47, // GPS <-- rfChip=byte

            GET_CHIP_CONFIG = 48,           // GPS --> (none)
            RESPONSE_GET_CHIP_CONFIG = 49,  // GPS <-- chipConfig=word

            GET_ROM_CONFIG = 50,            // GPS --> (none)
            RESPONSE_GET_ROM_CONFIG = 51,   // GPS <-- romConfig=word

            SIRFFAM_ERASE_CHIP_SET = 52,            // GPS --> (none)
            RESPONSE_SIRFFAM_ERASE_CHIP_SET = 53,   // GPS <-- resultCode=long

            SETUP_GSD4E_CHIP = 54,          // GPS --> programPLL_MDIV=long
            CONFIRM_SETUP_GSD4E_CHIP = 55,  // GPS <-- '\x06'
        };

        /// <summary>
        /// Two zero-terminated strings read from the RESPONSE_SIRFFAM_OPEN payload, device name
        /// first.
        /// </summary>
        protected struct FlashName
        {
            public string DeviceName;
            public string ManufacturerName;
        };

        /// <summary>
        /// Four words that OpenSiRFFAM reads in this order, straight after the two name strings.
        /// </summary>
        protected struct FLASH_ID
        {
            public ushort DeviceCode;           //< Device code from flash data sheet
            public ushort DeviceCode_Ext1;      //< 1st cycle Extended device code from flash data sheet
            public ushort DeviceCode_Ext2;      //< 2nd cycle Extended device code from flash data sheet
            public ushort ManufacturerCode;     //< Manufacturer code from flash data sheet
        };

        protected struct SECTOR_GROUP
        {
            public uint NoSectors;               //< No. of sectors in sector set
            public uint SectorSize;              //< Sector size in bytes
        };

        /// <summary>
        /// Filled by OpenSiRFFAM during Open. Capacity bounds the image in Load and is the progress
        /// total in Erase, and SectorGroups sets every erase address and size.
        /// </summary>
        protected struct FLASH_DESC
        {
            public FlashName Fname;
            public FLASH_ID Fid;
            public uint Capacity;        // < Size in bytes
            public SECTOR_GROUP[] SectorGroups;      // < Array of sector sizes
            public byte Class;           // < Flash class - 16 bit agnostic or 16 bit word access only
            public ushort ExtraData;       //< Extra data
        }

        //////////////////////////////////////////////////////////////////////////
        //                                 PRIVATE METHODS                            
        //////////////////////////////////////////////////////////////////////////
        private byte[] packet;
        /// <summary>
        /// Transmit buffer that SendPacket reuses for every frame.
        /// </summary>
        private byte[] outPacket;

        /// <summary>
        /// Set only at the very end of a fully successful Open and cleared by Close. Close sends
        /// TARGET_MAY_EXIT only while it is set, and Open's finally block prints "Connected" only
        /// when it is set.
        /// </summary>
        private bool sessionStarted;

        /// <summary>
        /// These three values are written by OpenSiRFFAM inside Open. noChips also sets the write
        /// atomic unit size there, and flashDesc is read later by Load and Erase.
        /// </summary>
        uint eraseSuspendSupported;
        uint noChips;
        FLASH_DESC flashDesc;

        /// <summary>
        /// Optional progress callback. When it is null, progress goes to the console instead, and
        /// Write and Erase print their "Complete" line only in that case.
        /// </summary>
        private DataHandler onProgress;
        /// <summary>
        /// Writer for status and error messages from the connect, write and erase steps.
        /// </summary>
        private System.IO.StreamWriter outStream;

        /// <summary>
        /// Wraps outStr, or standard output when outStr is null, in a writer with AutoFlush set, so
        /// each message reaches the stream as soon as it is written. Allocates the 1024-byte
        /// receive buffer and the 4096-byte transmit buffer used by every exchange. Nothing is sent
        /// to the device until Open.
        /// </summary>
        public GPS(PassportStream bulkStream, DataHandler onProgress, System.IO.Stream outStr = null ) : base(bulkStream)
        {
            this.onProgress = onProgress;
            if (outStr != null)
            {
                this.outStream = new System.IO.StreamWriter(outStr);
            }
            else
            {
                this.outStream = new System.IO.StreamWriter(Console.OpenStandardOutput());
            }
            this.outStream.AutoFlush = true;
            this.packet = new byte[MAX_PACKET_SIZE];
            this.outPacket = new byte[GPS_MAX_PACKET];
        }

        /// <summary>
        /// Runs the whole connect sequence and returns sessionStarted. Most failing steps write a
        /// message and return false. A failed GSP3 setup is only reported and the sequence carries
        /// on. Failures of OpenSiRFFAM or of the atomic unit size fall through to the final return
        /// with sessionStarted still false. Exceptions from any step reach the caller after the
        /// finally block has run.
        /// </summary>
        private bool Open( uint baudrate = 115200 )
        {
            //Open passthrough
            UartSetMode(0);
            // The 500 ms sleep separates the mode change from the first packet, which LoadStarter
            // sends.
            System.Threading.Thread.Sleep(500);

            // A value of -1 of -1 marks the start of connecting; the finally block later reports
            // 100 of 100.
            if (this.onProgress != null)
                this.onProgress(ProcessMessages.Connecting, -1, -1);
            else
                Console.Out.WriteLine("Connecting...");

            try
            {

                // No chip query is sent until the starter code has loaded.
                if (!LoadStarter())
                {
                    this.outStream.WriteLine("Failed to load starter ramcode");
                    return false;
                }

                // GPS - Open
                byte chip = 0;
                // The returned byte picks one branch below. Only GSP2ELP and GSD4E are set up
                // without first querying the RF chip and chip config.
                if (!GetChipVersion(ref chip))
                {
                    this.outStream.WriteLine("Failed to get baseband chip type");
                    return false;
                }

                if (chip == GSP2ELP_BASEBAND_CHIP)
                {
                    // The bus clock divider is always sent as the raw byte 0.
                    if (!SetupGSP2Chip(0))
                    {
                        this.outStream.WriteLine("Failed to setup baseband chip");
                        return false;
                    }
                }
                else if (chip == GSP2LPX_BASEBAND_CHIP)
                {
                    byte rfChip = 0;
                    uint rfChipFreq = 0;
                    ushort chipConfig = 0;

                    if (!GetRFChipVersion(ref rfChip))
                    {
                        this.outStream.WriteLine("Failed to get RF chip version");
                        return false;
                    }

                    if (!GetChipConfig(ref chipConfig))
                    {
                        this.outStream.WriteLine("Failed to get RF chip config");
                        return false;
                    }

                    // Only RF chip 1 gets a frequency here. Any other value leaves rfChipFreq at
                    // 0, and SetupGSP2LPXChip rejects every chip other than 1, so Open then
                    // returns false.
                    if (rfChip == 1)    // 12 MHZ chip ?
                    {
                        // Bits 13..12 of chipConfig give an index of 0..3, and every value has a
                        // case. For example, chipConfig 0x2000 gives (0x2000 & 0x3000) >> 12 = 2,
                        // which selects 26000000.
                        int rfChipIdx = (chipConfig & 0x3000) >> 12;

                        switch (rfChipIdx)
                        {
                            case 0:
                                rfChipFreq = 13000000;
                                break;

                            case 1:
                                rfChipFreq = 24553500;
                                break;

                            case 2:
                                rfChipFreq = 26000000;
                                break;

                            case 3:
                                rfChipFreq = 16369000;
                                break;

                            default:
                                return false;
                        }
                    }

                    // rfChip widens from byte to uint here. Each frequency this branch can produce
                    // has an entry in SetupGSP2LPXChip's table.
                    if (!SetupGSP2LPXChip( rfChip, rfChipFreq ))
                    {
                        this.outStream.WriteLine("Failed to setup baseband chip");
                        return false;
                    }
                }
                else if (chip == GSP3_BASEBAND_CHIP)
                {
                    byte rfChip = 0;
                    uint rfChipFreq = 0;
                    ushort chipConfig = 0;
                    ushort romConfig = 0;

                    if (!GetRFChipVersion(ref rfChip))
                    {
                        this.outStream.WriteLine("Failed to get RF chip version");
                        return false;
                    }

                    if (!GetChipConfig(ref chipConfig))
                    {
                        this.outStream.WriteLine("Failed to get RF chip config");
                        return false;
                    }

                    // Only the GSP3 branch reads the ROM config. Its low five bits pick the
                    // frequency when the chip-config index is 3.
                    if (!GetRomConfig(ref romConfig))
                    {
                        this.outStream.WriteLine("Failed to get RF rom config");
                        return false;
                    }

                    // GRF3W (0) uses the first pair of tables and any other RF chip uses the
                    // second. The two ROM tables map different indices to the same frequencies.
                    if (rfChip == GRF3W_RF_CHIP)    // 4 MHZ chip ?
                    {
                        // Uses the same bits 13..12 as the GSP2LPX branch, but here index 0 maps
                        // to 16369000 rather than 13000000.
                        int rfChipIdx = (chipConfig & 0x3000) >> 12;

                        switch (rfChipIdx)
                        {
                            case 0:
                                rfChipFreq = 16369000;
                                break;

                            case 1:
                                rfChipFreq = 24553500;
                                break;

                            case 2:
                                rfChipFreq = 26000000;
                                break;

                            case 3:
                                {
                                    // Low five bits of romConfig, 0..31. For example, romConfig
                                    // 0x0012 gives 18 and selects 19200000. An index not listed
                                    // makes Open return false at once.
                                    int rfRomIdx = romConfig & 0x001F;

                                    switch (rfRomIdx)
                                    {
                                        case 0:
                                            rfChipFreq = 13000000;
                                            break;

                                        case 10:
                                            rfChipFreq = 16369000;
                                            break;

                                        case 11:
                                            rfChipFreq = 16800000;
                                            break;

                                        case 18:
                                            rfChipFreq = 19200000;
                                            break;

                                        case 29:
                                            rfChipFreq = 24553500;
                                            break;

                                        case 31:
                                            rfChipFreq = 26000000;
                                            break;

                                        default:
                                            return false;
                                    }
                                }
                                break;
                        }
                    }
                    else   // 26 MHz chip ?
                    {
                        // Same bit field and the same first three frequencies as the GRF3W table;
                        // only the ROM fallback for index 3 differs.
                        int rfChipIdx = (chipConfig & 0x3000) >> 12;

                        switch (rfChipIdx)
                        {
                            case 0:
                                rfChipFreq = 16369000;
                                break;

                            case 1:
                                rfChipFreq = 24553500;
                                break;

                            case 2:
                                rfChipFreq = 26000000;
                                break;

                            case 3:
                                {
                                    // In this table an unlisted index leaves rfChipFreq at 0, and
                                    // SetupGSP3Chip then finds no matching frequency and returns
                                    // false. For example, romConfig 0x001E gives 30, which selects
                                    // 33600000, a frequency only this table offers.
                                    int rfRomIdx = romConfig & 0x001F;
                                    switch (rfRomIdx)
                                    {
                                        case 0:
                                            rfChipFreq = 13000000;
                                            break;

                                        case 7:
                                            rfChipFreq = 16369000;
                                            break;

                                        case 8:
                                            rfChipFreq = 16800000;
                                            break;

                                        case 13:
                                            rfChipFreq = 19200000;
                                            break;

                                        case 21:
                                            rfChipFreq = 24553500;
                                            break;

                                        case 23:
                                            rfChipFreq = 26000000;
                                            break;

                                        case 30:
                                            rfChipFreq = 33600000;
                                            break;
                                    }
                                }
                                break;
                        }
                    }

                    // A failure here writes the message but does not return, so Open carries on to
                    // SetBaudRate.
                    if (!SetupGSP3Chip( rfChip, rfChipFreq ))
                    {
                        this.outStream.WriteLine("Failed to setup baseband chip");
                    }
                }
                else if (chip == GSP3LT_BASEBAND_CHIP)
                {
                    byte rfChip = 0;
                    uint rfChipFreq = 0;
                    ushort chipConfig = 0;

                    if (!GetRFChipVersion(ref rfChip))
                    {
                        this.outStream.WriteLine("Failed to get RF chip version");
                        return false;
                    }

                    if (!GetChipConfig(ref chipConfig))
                    {
                        this.outStream.WriteLine("Failed to get RF chip config");
                        return false;
                    }

                
                    // Only GRF3I (1) is accepted; any other RF chip ends Open with "Unknown RF
                    // chip".
                    if (rfChip == GRF3I_RF_CHIP)   // 26 MHz chip ?
                    { 
                        // Bits 8..6 give an index of 0..7, and index 0 has no case, so it makes
                        // Open fail. For example, chipConfig 0x0100 gives 0x0100 >> 6 = 4, which
                        // selects 13000000.
                        int rfChipIdx = ( chipConfig & 0x01C0 ) >> 6;

                        switch (rfChipIdx)
                        {
                            case 1:
                                rfChipFreq = 33600000;
                                break;
                                
                            case 2:
                                rfChipFreq = 19200000;
                                break;

                            case 3:
                                rfChipFreq = 16800000;
                                break;

                            case 4:
                                rfChipFreq = 13000000;
                                break;

                            case 5:
                                rfChipFreq = 24553500;
                                break;

                            case 6:
                                rfChipFreq = 26000000;
                                break;

                            case 7:
                                rfChipFreq = 16369000;
                                break;

                            default:
                                return false;
                        }
                    }
                    else
                    {
                        this.outStream.WriteLine("Unknown RF chip");
                        return false;
                    }

                    if (!SetupGSP3LTChip( rfChip, rfChipFreq ))
                    {
                        this.outStream.WriteLine("Failed to set up GSP3LT baseband chip");
                        return false;
                    }
                }
                else if (chip == GSP3BT_BASEBAND_CHIP)
                {
                    byte rfChip = 0;
                    uint rfChipFreq = 0;
                    ushort chipConfig = 0;

                    if (!GetRFChipVersion(ref rfChip))
                    {
                        this.outStream.WriteLine("Failed to get RF chip version");
                        return false;
                    }

                    if (!GetChipConfig(ref chipConfig))
                    {
                        this.outStream.WriteLine("Failed to get RF chip config");
                        return false;
                    }

                 
                    // For any RF chip other than GRF3BT, the message is written and rfChipFreq
                    // stays 0. SetupGSP3BTChip then rejects the chip value, so Open still returns
                    // false.
                    if (rfChip == GRF3BT_RF_CHIP)     // 26 MHz chip ?
                    {
                        // Bits 10..7 give an index of 0..15. Cases 8 and 9 select the 19.8 and
                        // 39.6 MHz clocks, and any higher index reaches the default.
                        int rfChipIdx = ( chipConfig & 0x0780 ) >> 7;

                        // For example, chipConfig 0x0000 gives index 0 and 38400000, and
                        // chipConfig 0x0080 gives index 1 and 33600000.
                        switch (rfChipIdx)
                        {
                            case 0:
                                rfChipFreq = 38400000;
                                break;

                            case 1:
                                rfChipFreq = 33600000;
                                break;

                            case 2:
                                rfChipFreq = 19200000;
                                break;

                            case 3:
                                rfChipFreq = 16800000;
                                break;

                            case 4:
                                rfChipFreq = 13000000;
                                break;

                            case 5:
                                rfChipFreq = 24553500;
                                break;

                            case 6:
                                rfChipFreq = 26000000;
                                break;

                            case 7:
                                rfChipFreq = 16369000;
                                break;

                            case 8:
                                rfChipFreq = 19800000;
                                break;

                            case 9:
                                rfChipFreq = 39600000;
                                break;

                            default:
                                return false;
                        }
                    }
                    else
                    {
                        this.outStream.WriteLine("Unknown RF chip");
                    }

                    if (!SetupGSP3BTChip( rfChip, rfChipFreq ))
                    {
                        this.outStream.WriteLine("Failed to setup GSP3BT baseband chip");
                        return false;
                    }
                }
                else if (chip == GSD4E_BASEBAND_CHIP)
                {
                    // The GSD4E setup needs no chip queries; it always sends one fixed value.
                    if (!SetupGSD4EChip())
                    {
                        this.outStream.WriteLine("Failed to setup GSD4E baseband chip");
                        return false;
                    }
                }

                // The rate is raised only after chip setup, so the burner upload and every flash
                // command that follows run at the new rate.
                if (!SetBaudRate(baudrate))
                {
                    this.outStream.WriteLine("Failed to change baud rate");
                    return false;
                }

                // The SIRFFAM commands below are sent only after the burner code has been loaded
                // and started.
                if (!LoadBurner())
                {
                    this.outStream.WriteLine("Failed to load burner ramcode");
                    return false;
                }

                uint result = 0;

                // Opens chip select 0 at chip offset 0. The reply fills noChips,
                // eraseSuspendSupported and flashDesc. A call that succeeds but returns a nonzero
                // result code is still treated as a failure.
                if (OpenSiRFFAM(ref result, 0, 0, ref noChips, ref eraseSuspendSupported, ref flashDesc))
                {
                    if (result == 0)
                    {
                        // (D) Init
                        this.outStream.WriteLine("GPS Flash info:");
                        this.outStream.WriteLine("Manufacturer = " + flashDesc.Fname.ManufacturerName);
                        this.outStream.WriteLine("Device Name = " + flashDesc.Fname.DeviceName);
                        // Capacity is shown in units of 1024 × 1024 bytes, to three decimals. For
                        // example, 4194304 bytes prints "Size = 4.000 MB".
                        this.outStream.WriteLine("Size = " + string.Format("{0:F3} MB", (float)(((float)flashDesc.Capacity) / (1024 * 1024))));

                        // The unit size is 32 times the chip count, so 1 chip gives 32 and 2 chips
                        // give 64. Only the transport outcome is checked here, not the returned
                        // result code.
                        if (SetWriteAtomicUnitSizeSiRFFAM(ref result, noChips * 32))
                        {
                            this.sessionStarted = true;
                        }
                        else
                        {
                           this.outStream.WriteLine("SetWriteAtomicUnitSizeSiRFFAM() failed");
                        }
                    }
                    else
                    {
                        this.outStream.WriteLine(string.Format("OpenSiRFFAM() failed (result={0})", result));
                    }
                }
                else
                {
                    // Unlike the other failures, this message goes to standard error rather than
                    // outStream.
                    Console.Error.WriteLine("OpenSiRFFAM() failed");
                }
            }
            finally
            {
                // Runs on every path out of the try, including early returns and exceptions, so a
                // callback always receives the 100 of 100 report.
                if (this.onProgress != null)
                    this.onProgress(ProcessMessages.Connecting, 100, 100);
                else if (this.sessionStarted)
                    Console.Out.WriteLine("Connected");
            }

            return sessionStarted;
        }

        /// <summary>
        /// Sends TARGET_MAY_EXIT only when a session is open and ignores its outcome. The flag is
        /// cleared either way, so a second Close sends nothing.
        /// </summary>
        private void Close()
        {
            if (this.sessionStarted)
            {
                TargetMayExit();
                this.sessionStarted = false;
            }
        }


        /// <summary>
        /// Queries the running firmware rather than the flash loader. A GPSRunmode on the same
        /// stream opens at 9600, sends "PESCVER,0" twice 500 ms apart, and waits up to 5000 for a
        /// reply starting "$PESC,SWV,JN3". Any exception in the query or the parsing is swallowed,
        /// and the VERSION_INFO comes back as constructed, without Major and Minor set. The runmode
        /// is closed in every case once the try has been entered.
        /// </summary>
        public VERSION_INFO GetVersion()
        {
            VERSION_INFO version = new VERSION_INFO();      
            GPSRunmode gpsRunmode = new GPSRunmode(this.stream, this.onProgress, this.outStream.BaseStream);
            gpsRunmode.Open(9600);
            try
            {
                gpsRunmode.SendMessage("PESCVER,0");
                System.Threading.Thread.Sleep(500);
                gpsRunmode.SendMessage("PESCVER,0");
                string data;
                if (gpsRunmode.WaitForResponse("$PESC,SWV,JN3", out data, 5000))
                {
                    // The version text starts after the first 'v' and stops two characters before
                    // "-STD", because one more is subtracted from the length. For example,
                    // "xv2.15a-STD" gives start 2, "-STD" at 7, length 7 - 2 - 1 = 4, so the text
                    // is "2.15". If "-STD" is missing, the length goes negative and Substring
                    // throws, which the catch absorbs.
                    int start = data.IndexOf('v') + 1;
                    int length = data.IndexOf("-STD") - start - 1;
                    string swVer = data.Substring(start, length);
                    string[] majorMinor = swVer.Split(new char[] { '.' });
                    // Parts after the second are ignored, and fewer than two parts leave the
                    // version unset. UInt16.Parse throws on non-numeric parts, which the catch
                    // also absorbs.
                    if (majorMinor.Length >= 2)
                    {
                        version.Major = UInt16.Parse(majorMinor[0]);
                        version.Minor = UInt16.Parse(majorMinor[1]);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                gpsRunmode.Close();
            }
            return version;
        }

        /// <summary>
        /// Connects at the given baud rate, bounds the S19 image with FilteredData(0, Capacity),
        /// erases every sector, then writes the filtered bytes from flash offset 0 in one call. The
        /// image is filtered only after Open because Capacity, like the sector layout that Erase
        /// uses, comes from flashDesc, which Open fills. A failing step returns its error code at
        /// once; Close runs only after every step has succeeded.
        /// </summary>
        public ERROR_CODES Load(byte[] data, uint baudrate = 115200)
        {
            if (!Open(baudrate))
            {
                return ERROR_CODES.FAILED;
            }

            S19File s19File = new S19File(data);
            var basedata = s19File.FilteredData(0, flashDesc.Capacity);

            if (Erase() != ERROR_CODES.OK)
            {
                return ERROR_CODES.FAIL_ERASE;
            }

            // The full length of the filtered data array is written, starting at flash address 0.
            // Erase and Write run with open left false, reusing the session Open started.
            if (Write(0, basedata.data, basedata.data.Length) != ERROR_CODES.OK)
            {
                return ERROR_CODES.FAIL_WRITE;
            }

            Close();

            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Sends length bytes of data, taken from index 0, to flash starting at offset, in chunks
        /// of up to 1024 bytes. With open set to true it runs its own Open at the default 115200
        /// baud and a Close afterwards; otherwise a session must already be open. It returns
        /// FAIL_WRITE at the first chunk whose transport fails or whose result is nonzero, and
        /// earlier chunks stay written. A length of 0 sends nothing and returns OK.
        /// </summary>
        public ERROR_CODES Write(UInt32 offset, byte[] data, int length, bool open = false)
        {
            if (open)
                if (!Open())
                {
                    return ERROR_CODES.FAILED;
                }

            int remaining = length;
            UInt32 result = 0;
            int totalWritten = 0;
            while (remaining > 0)
            {
                // For example, length 2500 sends 1024 bytes at offset, 1024 at offset + 1024, and
                // 452 at offset + 2048.
                int bytesToWrite = Math.Min( remaining, GPS.MAX_PACKET_SIZE );

                // totalWritten is the source index into data and also the count reported as
                // progress, while offset is the flash address.
                if (WriteSiRFFAM(ref result, offset, data, totalWritten, bytesToWrite) && result == 0)
                {
                    totalWritten += bytesToWrite;
                    remaining -= bytesToWrite;
                    offset += (uint)bytesToWrite;

                    // Console progress starts with "\r", so each chunk overwrites the same line.
                    if (this.onProgress != null)
                        this.onProgress(ProcessMessages.Writing, totalWritten, length);
                    else
                        Console.Out.Write("\rWriting " + totalWritten + " of " + length );
                }
                else
                {
                    this.outStream.WriteLine(string.Format("WriteSiRFFAM() failed (result={0})", result));
                    return ERROR_CODES.FAIL_WRITE;
                }
            }

            if (this.onProgress == null)
                Console.Out.WriteLine("\r\nComplete");

            if (open)
                Close();

            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Erases sector by sector following flashDesc.SectorGroups, so Open must have run first.
        /// Each address is the running total of bytes already erased, starting at 0, so the groups
        /// are taken to lie back to back from address 0 in list order. It stops with FAIL_ERASE at
        /// the first failed sector; with open set to true it opens and closes its own session.
        /// </summary>
        public ERROR_CODES Erase(bool open = false)
        {
            if (open)
                if (!Open())
                {
                    return ERROR_CODES.FAILED;
                }

            // remaining is never decremented; it is the fixed total shown in the progress output.
            uint remaining = flashDesc.Capacity;
            uint result = 0;
            uint totalErased = 0;
            SECTOR_GROUP[] sectors = flashDesc.SectorGroups;

            foreach( SECTOR_GROUP sector in sectors )
            {
                uint eraseSize = sector.SectorSize;

                // For example, groups {4 × 8192, 2 × 65536} are erased at 0, 8192, 16384 and 24576
                // with size 8192, then at 32768 and 98304 with size 65536.
                for( int i= 0; i < sector.NoSectors; i++ )
                {
                    if (EraseSectorSetSiRFFAM(ref result, totalErased, eraseSize) && result == 0)
                    {
                        totalErased += eraseSize;

                        if (this.onProgress != null)
                            this.onProgress(ProcessMessages.Erasing, (int)totalErased, (int)remaining);
                        else
                            Console.Out.Write("\rErasing " + totalErased + " of " + remaining);
                    }
                    else
                    {
                        this.outStream.WriteLine(string.Format("EraseSectorSetSiRFFAM() failed (result={0})", result));
                        return ERROR_CODES.FAIL_ERASE;
                    }

                }
            }

            if (this.onProgress == null)
                Console.Out.WriteLine("\r\nComplete");

            if (open)
                Close();

            return ERROR_CODES.OK;
        }

        //////////////////////////////////////////////////////////////////////////
        //                               GPS COMMANDS SECTION                        
        //////////////////////////////////////////////////////////////////////////

        //================================================================================
        //! @brief Tell GPS to receive at new baudrate
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SET_BAUD_RATE = long baudRate }
        //      Recv:   { CONFIRM_SET_BAUD_RATE = byte ack }
        //
        //--------------------------------------------------------------------------------

        private bool SetBaudRate(uint baudRate)
        {
            // The rate is sent as four big-endian bytes; for example, 115200 becomes 00 01 C2 00.
            byte[] param = new byte[4];
            PackDword(baudRate, param, 0);

            if (!SendPacket(CommandCode.SET_BAUD_RATE, param))
                return false;

            byte[] buffer;
            int length;
            // The confirmation is read before the local UART changes, so it arrives at the rate
            // both ends still share. The host switches its own rate only after the device has
            // acknowledged.
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SET_BAUD_RATE)
                return false;

            if (!UartSetBaudrate(baudRate))
                return false;

            return true;
        }


        //================================================================================
        //! @brief Target is about to "exit"
        //--------------------------------------------------------------------------------
        //
        //      Send:   { TARGET_MAY_EXIT }
        //      Recv:   { RESPONSE_TARGET_MAY_EXIT = byte '#' }
        //
        //--------------------------------------------------------------------------------
        private bool TargetMayExit()
        {
            // Called only from Close. Only the reply code is checked, not the '#' payload listed
            // for it.
            if (!SendPacket(CommandCode.TARGET_MAY_EXIT))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_TARGET_MAY_EXIT)
                return false;

            return true;
        }


        //================================================================================
        //! @brief Open a SiRFFAM device
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_OPEN = long chipSelect, long chipOffset, long reserved[ 2 ] }
        //      Recv:   { RESPONSE_SIRFFAM_OPEN = long result, FLASH_DESC desc }
        //
        //--------------------------------------------------------------------------------
        private bool OpenSiRFFAM(ref uint result, uint chipSelect, uint chipOffset, ref uint noChips, ref uint isEraseSuspendSupported, ref FLASH_DESC flashDesc)
        {
            // Four longs, 16 bytes in all; the last two are reserved and always zero.
            byte[] param = new byte[ 4 * 4 ];
            PackDword(chipSelect, param, 0);
            PackDword(chipOffset, param, 4);
            PackDword(0, param, 8);              //Reserved
            PackDword(0, param, 12);             //Reserved
            
            if (!SendPacket(CommandCode.SIRFFAM_OPEN, param))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_OPEN)
                return false;

            // Fields follow the reply code at index 0, and index advances by each field's width.
            int index = 1;
            result = UnpackDword(buffer, index); index += 4;
            noChips = UnpackDword(buffer, index); index += 4;
            isEraseSuspendSupported = UnpackDword(buffer, index); index += 4;

            flashDesc = new FLASH_DESC();
            // UnpackString turns each byte into one char, so Length + 1 skips both the string and
            // its zero terminator. For example, a 7-character name takes 8 bytes.
            flashDesc.Fname.DeviceName = UnpackString(buffer, index); index += flashDesc.Fname.DeviceName.Length + 1;
            flashDesc.Fname.ManufacturerName = UnpackString(buffer, index); index += flashDesc.Fname.ManufacturerName.Length + 1;
            flashDesc.Fid.DeviceCode = UnpackWord(buffer, index); index += 2;
            flashDesc.Fid.DeviceCode_Ext1 = UnpackWord(buffer, index); index += 2;
            flashDesc.Fid.DeviceCode_Ext2 = UnpackWord(buffer, index); index += 2;
            flashDesc.Fid.ManufacturerCode = UnpackWord(buffer, index); index += 2;
            flashDesc.Capacity = UnpackDword(buffer, index); index += 4;

            // The group count is a single byte, 0..255, and each group takes 8 bytes. Zero groups
            // give an empty array, and Erase then erases nothing.
            byte noSectorGroups = buffer[index++];
            flashDesc.SectorGroups = new SECTOR_GROUP[noSectorGroups];
            for (int i = 0; i < noSectorGroups; i++)
            {
                flashDesc.SectorGroups[i].NoSectors = UnpackDword(buffer, index); index += 4;
                flashDesc.SectorGroups[i].SectorSize = UnpackDword(buffer, index); index += 4;
            }

            flashDesc.Class = buffer[index++];
            // ExtraData is the last field, so index is not advanced any further.
            flashDesc.ExtraData = UnpackWord(buffer, index); 

            return true;
        }

        //================================================================================
        //! @brief Write data to flash
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_WRITE = long address, long length, byte data[ length ] }
        //      Recv:   { RESPONSE_SIRFFAM_WRITE = long result }
        //
        //--------------------------------------------------------------------------------
        private bool WriteSiRFFAM(ref uint result, uint address, byte[] data, int offset, int length)
        {
            
            // The payload is the address and the length, then the data. For example, a 1024-byte
            // chunk gives a 1032-byte payload. offset indexes into data, while address is the
            // flash address.
            byte[] command = new byte[length + 4 * 2];
            PackDword(address, command, 0);
            PackDword((uint)length, command, 4);
            Array.Copy(data, offset, command, 4 + 4, length);

            if (!SendPacket(CommandCode.SIRFFAM_WRITE, command))
            {
                return false;
            }

            byte[] buffer;
            int receivedLength;
            if (!ReceivePacket(out buffer, out receivedLength) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_WRITE)
                return false;

            // The result is the big-endian long at bytes 1..4; Write treats any nonzero value as a
            // failure.
            result = UnpackDword(buffer, 1);

            return true;
        }

        //================================================================================
        //! @brief Read data from flash
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_READ = long address, long length }
        //      Recv:   { RESPONSE_SIRFFAM_READ = long result, byte data[ length ] }
        //
        //--------------------------------------------------------------------------------
        private bool ReadSiRFFAM(ref uint result, uint address, byte[] buffer, int offset, int length)
        {
            // The request carries only the address and length; the data comes back in the reply.
            byte[] command = new byte[4*2];
            PackDword(address, command, 0);
            PackDword((uint)length, command, 4);

            if (!SendPacket(CommandCode.SIRFFAM_READ, command))
                return false;

            byte[] response;
            int responseLength;
            if (!ReceivePacket(out response, out responseLength) || response[0] != (byte)CommandCode.RESPONSE_SIRFFAM_READ)
                return false;

            result = UnpackDword(response, 1);
            // Data follows the reply code and the result, 5 bytes in all. It is copied only when
            // the reply is long enough; otherwise buffer is left untouched and the method still
            // returns true.
            if ( responseLength >= length + 5 )
                Array.Copy( response, 5, buffer, offset, length );

            return true;
        }

        //================================================================================
        //! @brief Erase a sector set (a sector of a chip)
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_ERASE_SECTOR_SET = long offset, length }
        //      Recv:   { RESPONSE_SIRFFAM_ERASE_SECTOR_SET = long result }
        //
        //--------------------------------------------------------------------------------
        private bool EraseSectorSetSiRFFAM(ref uint result, uint offset, uint length)
        {
            // Erase supplies the running address and the sector size of the current group.
            byte[] command = new byte[4*2];
            PackDword(offset, command, 0);
            PackDword(length, command, 4);

            if (!SendPacket(CommandCode.SIRFFAM_ERASE_SECTOR_SET, command))
                return false;

            byte[] buffer;
            int receivedLength;
            if (!ReceivePacket(out buffer, out receivedLength) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_ERASE_SECTOR_SET)
                return false;

            result = UnpackDword(buffer, 1);
            return true;
        }


        //================================================================================
        //! @brief Erase a chip set (all chips)
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_ERASE_CHIP_SET = void }
        //      Recv:   { SIRFFAM_ERASE_CHIP_SET = long result }
        //
        //--------------------------------------------------------------------------------
        private bool EraseChipSetSiRFFAM(ref uint result)
        {
            // A null payload reaches the 4-argument SendPacket with length 0, so only the command
            // byte is framed.
            if (!SendPacket(CommandCode.SIRFFAM_ERASE_CHIP_SET, null))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_ERASE_CHIP_SET)
                return false;

            result = UnpackDword(buffer, 1);
            return true;
        }


        //================================================================================
        //! @brief Close a chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_CLOSE = void }
        //      Recv:   { RESPONSE_SIRFFAM_CLOSE = long result }
        //
        //--------------------------------------------------------------------------------
        private bool CloseSiRFFAM(ref uint result)
        {
            if (!SendPacket(CommandCode.SIRFFAM_CLOSE, null))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_CLOSE)
                return false;

            // The result long sits at bytes 1..4, like every SIRFFAM reply.
            result = UnpackDword(buffer, 1);
            return true;
        }


        //================================================================================
        //! @brief Get the capacity of the flash
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_GET_CAPACITY = void }
        //      Recv:   { RESPONSE_SIRFFAM_GET_CAPACITY = long result, capacity }
        //
        //--------------------------------------------------------------------------------
        private bool GetCapacitySiRFFAM(ref uint result, ref uint capacity)
        {
            if (!SendPacket(CommandCode.SIRFFAM_GET_CAPACITY, null))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_GET_CAPACITY)
                return false;

            result = UnpackDword(buffer, 1);
            // The capacity long follows the result, at bytes 5..8.
            capacity = UnpackDword(buffer, 5);
            return true;
        }


        //================================================================================
        //! @brief Get the number of sector sets
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_GET_NO_SECTOR_SETS = void }
        //      Recv:   { RESPONSE_SIRFFAM_GET_NO_SECTOR_SETS = long result, noSectorSets }
        //
        //--------------------------------------------------------------------------------
        private bool GetNoSectorSetsSiRFFAM(ref uint result, ref uint noSectorSets)
        {
            if (!SendPacket(CommandCode.SIRFFAM_GET_NO_SECTOR_SETS, null))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_GET_NO_SECTOR_SETS)
                return false;

            result = UnpackDword(buffer, 1);
            // The count follows the result at byte 5, as a big-endian long.
            noSectorSets = UnpackDword(buffer, 5);
            return true;
        }

        //================================================================================
        //! @brief Get the info for a sector set
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_GET_SECTOR_SET_INFO = long sectorSetNo }
        //      Recv:   { RESPONSE_SIRFFAM_GET_SECTOR_SET_INFO = long result, sectorSetOffset, sectorSetSize }
        //
        //--------------------------------------------------------------------------------
        private bool GetSectorSetInfoSiRFFAM(ref uint result, uint sectorSetNo, ref uint offset, ref uint size)
        {
            byte[] command = new byte[4];
            // The sector set number is the only payload, one long.
            PackDword(sectorSetNo, command, 0);

            if (!SendPacket(CommandCode.SIRFFAM_GET_SECTOR_SET_INFO, command))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_GET_SECTOR_SET_INFO)
                return false;

            result = UnpackDword(buffer, 1);
            offset = UnpackDword(buffer, 5);
            // Offset is read from bytes 5..8 and size from bytes 9..12.
            size = UnpackDword(buffer, 9);
            return true;
        }

        //================================================================================
        //! @brief Check for blank flash
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_CHECK_BLANK = long offset, long length }
        //      Recv:   { RESPONSE_SIRFFAM_CHECK_BLANK = long result }
        //
        //--------------------------------------------------------------------------------
        private bool CheckBlankSiRFFAM(ref uint result, uint offset, uint length)
        {
            byte[] command = new byte[4 * 2];
            // Same offset and length layout as the erase request.
            PackDword(offset, command, 0);
            PackDword(length, command, 4);

            if (!SendPacket(CommandCode.SIRFFAM_CHECK_BLANK, command))
                return false;

            byte[] buffer;
            int receivedLength;
            if (!ReceivePacket(out buffer, out receivedLength) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_CHECK_BLANK)
                return false;

            result = UnpackDword(buffer, 1);

            return true;
        }

        //================================================================================
        //! @brief Set the write atomic unit size for the chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE = long size }
        //      Recv:   { RESPONSE_SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE = long result }
        //
        //--------------------------------------------------------------------------------
        private bool SetWriteAtomicUnitSizeSiRFFAM(ref uint result, uint size)
        {
            byte[] command = new byte[4];
            // Open passes noChips × 32 here.
            PackDword(size, command, 0);

            if (!SendPacket(CommandCode.SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE, command))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_SET_WRITE_ATOMIC_UNIT_SIZE)
                return false;

            result = UnpackDword(buffer, 1);
            return true;
        }


        //================================================================================
        //! @brief Get the flash kernel version
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_GET_VERSION = void }
        //      Recv:   { RESPONSE_SIRFFAM_GET_VERSION = long result, char version[ 30 ] }
        //
        //--------------------------------------------------------------------------------
        private bool GetVersionSiRFFAM(ref uint result, ref string version)
        {
            if (!SendPacket(CommandCode.SIRFFAM_GET_VERSION, null))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_GET_VERSION)
                return false;

            result = UnpackDword(buffer, 1);
            // The version string is read from index 5 up to a zero byte or the end of the receive
            // buffer.
            version = UnpackString(buffer, 5);
            return true;
        }

        //================================================================================
        //! @brief Calculate a 16-bit crc
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SIRFFAM_CALCULATE_CRC16 = long offset, long count, short initCRC }
        //      Recv:   { RESPONSE_SIRFFAM_CALCULATE_CRC16 = long result, short crc }
        //
        //--------------------------------------------------------------------------------
        private bool CalculateCRC16SiRFFAM(ref uint result, uint offset, uint count, ushort initCRC, ref ushort crc)
        {
            byte[] command = new byte[4 * 2 + 2];
            PackDword(offset, command, 0);
            PackDword(count, command, 4);
            // initCRC is packed big-endian after the two longs, giving a 10-byte payload.
            PackWord(initCRC, command, 4 * 2);

            if (!SendPacket(CommandCode.SIRFFAM_CALCULATE_CRC16, command))
                return false;

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_SIRFFAM_CALCULATE_CRC16)
                return false;

            result = UnpackDword(buffer, 1);
            crc = UnpackWord(buffer, 5);
            return true;
        }

        //================================================================================
        //! @brief Get the baseband chip version
        //--------------------------------------------------------------------------------
        //
        //      Send:   { GET_CHIP_VERSION = void }
        //      Recv:   { RESPONSE_GET_CHIP_VERSION = byte basebandChip }
        //
        //--------------------------------------------------------------------------------
        private bool GetChipVersion(ref byte chipVersion)
        {
            // The single-argument SendPacket sends a frame whose length field is 1 and which has
            // no payload.
            if (!SendPacket(CommandCode.GET_CHIP_VERSION))
            {
                return false;
            }

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_GET_CHIP_VERSION)
            {
                return false;
            }

            // The one byte after the reply code; Open compares it with the baseband chip
            // constants.
            chipVersion = buffer[1];
            return true;
        }

        //================================================================================
        //! @brief Get the RF chip version
        //--------------------------------------------------------------------------------
        //
        //      Send:   { GET_RF_CHIP_VERSION = void }
        //      Recv:   { RESPONSE_GET_RF_CHIP_VERSION = byte rfChip }
        //
        //--------------------------------------------------------------------------------
        private bool GetRFChipVersion(ref byte rfChipVersion)
        {
            if (!SendPacket(CommandCode.GET_RF_CHIP_VERSION))
            {
                return false;
            }

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_GET_RF_CHIP_VERSION)
            {
                return false;
            }

            // Open compares this byte with the RF chip constants to choose a frequency table.
            rfChipVersion = buffer[1];
            return true;
        }

        //================================================================================
        //! @brief Get the chip configuration
        //--------------------------------------------------------------------------------
        //
        //      Send:   { GET_CHIP_CONFIG = void }
        //      Recv:   { RESPONSE_GET_CHIP_CONFIG = word chipConfig }
        //
        //--------------------------------------------------------------------------------
        private bool GetChipConfig(ref ushort chipConfig)
        {
            if (!SendPacket(CommandCode.GET_CHIP_CONFIG))
            {
                return false;
            }

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_GET_CHIP_CONFIG)
            {
                return false;
            }

            // Open extracts different bit fields from this word, depending on the baseband chip,
            // to pick the clock frequency.
            chipConfig = UnpackWord(buffer, 1);
            return true;
        }


        //================================================================================
        //! @brief Get the ROM configuration
        //--------------------------------------------------------------------------------
        //
        //      Send:   { GET_ROM_CONFIG = void }
        //      Recv:   { RESPONSE_GET_ROM_CONFIG = word romConfig }
        //
        //--------------------------------------------------------------------------------
        private bool GetRomConfig(ref ushort romConfig)
        {
            if (!SendPacket(CommandCode.GET_ROM_CONFIG))
            {
                return false;
            }


            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.RESPONSE_GET_ROM_CONFIG)
            {
                return false;
            }

            // Read only in Open's GSP3 branch, whose low five bits select a frequency when the
            // chip-config index is 3.
            romConfig = UnpackWord(buffer, 1);
            return true;
        }

        //================================================================================
        //! @brief Setup the GSP2 chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSP2_CHIP = byte busClockDivider '0'-'2' }
        //      Recv:   { CONFIRM_SETUP_GSP2_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSP2Chip(byte busClockDivider)
        {
            // The single payload byte is sent as given; Open always passes 0.
            byte[] command = new byte[1];
            command[0] = busClockDivider;

            if (!SendPacket(CommandCode.SETUP_GSP2_CHIP, command))
            {
                return false;
            }

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SETUP_GSP2_CHIP)
            {
                return false;
            }

            return true;
        }


        //================================================================================
        //! @brief Setup the GSP2 LPX chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSP2LPX_CHIP = word targetRFChip, byte ldoVoltage, byte xbufOutput,
        //                                     byte gaininfo0, byte programPLL_PDIV, byte programPLL_MDIV,
        //                                     byte programPLL_NDIV, byte programCTRLFLAGS, byte unknown }
        //      Recv:   { CONFIRM_SETUP_GSP2LPX_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSP2LPXChip(uint targetRFChip, uint rfChipInputFrequency)
        {
            // Builds the 11-byte setup payload for RF chip 1 only. Any other chip, or a frequency
            // not in the table, returns false before anything is sent.
            byte[] command = new byte[ 11 ];
            byte pdiv;
            uint mdiv;

            // Only supporting 12MHZ chips for this release
            if (targetRFChip == GRF3I_RF_CHIP)
            {
                uint frequency = (uint)rfChipInputFrequency;

                // The four cases are exactly the frequencies Open's GSP2LPX branch can produce.
                switch (frequency)
                {
                    case 13000000:
                        pdiv = 0x09;
                        mdiv = 0x0440;
                        break;

                    case 24553500:
                        pdiv = 0x01;
                        mdiv = 0x0040;
                        break;

                    case 16369000:
                        pdiv = 0x01;
                        mdiv = 0x0060;
                        break;

                    case 26000000:
                        pdiv = 0x09;
                        mdiv = 0x0220;
                        break;

                    default:
                        return false;
                }

                ushort ldoVoltage = 0x0500;

                // The LDO word goes first, big-endian, in bytes 0..1; 0x0500 becomes 05 00.
                PackWord(ldoVoltage, command, 0);
                command[2] = 8;                                                                    // x_buf_output
                command[3] = 3;                                                                    // gaininfo0
                command[4] = 0xCF;
                command[5] = 0x10;
                command[6] = 0x38;
                // mdiv is spread over bytes 7..9: bits 10..9 go in byte 7 and bits 8..1 in byte 8.
                // Bit 0 goes in bit 7 of byte 9, next to pdiv shifted into bits 6..2, with the low
                // two bits set. For example, 13000000 (mdiv 0x0440, pdiv 0x09) gives byte 7 = 2,
                // byte 8 = 0x20 and byte 9 = 0x03 | 0x24 | 0 = 0x27.
                command[7] = (byte)((mdiv >> 9) & 0x3);                 // (PLL_MDIV >> 9) & 0x03;
                command[8] = (byte)(mdiv >> 1);                              // PLL_MDIV >> 1;
                command[9] = (byte)((0x3) | (pdiv << 2) | ((mdiv & 0x1) << 7)); // (PLL_PDIV << 2) | ( ( PLL_MDIV & 0x1 ) << 7 ) | 0x3; 
                command[10] = 0xA0;

                if (!SendPacket(CommandCode.SETUP_GSP2LPX_CHIP, command))
                {
                    return false;
                }

                byte[] response;
                int length;
                if (!ReceivePacket(out response, out length) || response[0] != (byte)CommandCode.CONFIRM_SETUP_GSP2LPX_CHIP)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        //================================================================================
        //! @brief Setup the GSP3 chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSP3_CHIP = word targetRFChip, byte ldoVoltage, byte xbufOutput,
        //                                  byte gaininfo0, byte programPLL_PDIV, byte programPLL_MDIV,
        //                                  byte programPLL_NDIV, byte programCTRLFLAGS, byte unknown }
        //      Recv:   { CONFIRM_SETUP_GSP3_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSP3Chip(uint targetRFChip, uint rfChipInputFrequency)
        {
            // Uses two encodings: RF chip GRF3W packs a 24-bit mdiv and an 8-bit pdiv across bytes
            // 3..7, and any other chip uses the same byte layout as SetupGSP2LPXChip. A frequency
            // not in the chosen table returns false before anything is sent. Each table covers
            // every frequency the matching part of Open can produce.
            byte[] command = new byte[ 11 ];

            if (targetRFChip == GRF3W_RF_CHIP)
            {
                byte pdiv;
                uint mdiv;

                uint frequency = (uint)rfChipInputFrequency;

                switch (frequency)
                {
                    case 13000000:
                        pdiv = 0x75;
                        mdiv = 0x00E0F705;
                        break;

                    case 16369000:
                        pdiv = 0x5D;
                        mdiv = 0x00000000;
                        break;

                    case 19200000:
                        pdiv = 0x4E;
                        mdiv = 0x00D851EC;
                        break;

                    case 16800000:
                        pdiv = 0x5A;
                        mdiv = 0x00898232;
                        break;

                    case 24553500:
                        pdiv = 0x3D;
                        mdiv = 0x00000000;
                        break;

                    case 26000000:
                        pdiv = 0x39;
                        mdiv = 0x00707B83;
                        break;

                    default:
                        return false;
                }

                // The LDO word is 0x0500 in every setup variant in this class.
                ushort ldoVoltage = 0x0500;

                PackWord(ldoVoltage, command, 0);
                command[2] = 7;                                                                     // x_buf_output
                // mdiv bits 23..19 go in byte 3, bits 18..11 in byte 4, bits 10..3 in byte 5, and
                // bits 2..0 in the top of byte 6, above pdiv bits 7..3. pdiv bits 2..0 fill the
                // top of byte 7, above the fixed low bits 0x3. For example, 13000000 (mdiv
                // 0x00E0F705, pdiv 0x75) gives bytes 3..7 = 0x1C, 0x1E, 0xE0, 0xAE, 0xA3.
                command[3] = (byte)((mdiv >> 19) & 0x1F);   
                command[4] = (byte)((mdiv >> 11) & 0xFF); 
                command[5] = (byte)((mdiv >> 3) & 0xFF); 
                command[6] = (byte)((pdiv >> 3) | ((mdiv & 0x7) << 5)); 
                command[7] = (byte)((0x3) | ((pdiv & 0x7) << 5));
                command[8] = 0x27;                                                    // gaininfo0 
                command[9] = 0xDD;
                command[10] = 0;
            }
            else            // 26 MHZ CHIP
            {
                // This branch takes every RF chip value other than GRF3W.
                byte pdiv;
                uint mdiv;

                uint frequency = (uint)rfChipInputFrequency;

                switch (frequency)
                {
                    case 13000000:
                        pdiv = 0x09;
                        mdiv = 0x0440;
                        break;

                    case 16369000:
                        pdiv = 0x01;
                        mdiv = 0x0060;
                        break;

                    case 16800000:
                        pdiv = 0x0D;
                        mdiv = 0x04C0;
                        break;

                    case 19200000:
                        pdiv = 0x0D;
                        mdiv = 0x0428;
                        break;

                    case 24553500:
                        pdiv = 0x01;
                        mdiv = 0x0040;
                        break;

                    case 26000000:
                        pdiv = 0x09;
                        mdiv = 0x0220;
                        break;

                    case 33600000:
                        pdiv = 0x0D;
                        mdiv = 0x0260;
                        break;

                    default:
                        return false;
                }

                ushort ldoVoltage = 0x0500;

                PackWord(ldoVoltage, command, 0);
                command[2] = 8;                                                                    // x_buf_output
                command[3] = 3;                                                                    // gaininfo0
                command[4] = 0xCF;
                command[5] = 0x10;
                command[6] = 0x38;
                // Same packing as in SetupGSP2LPXChip. For example, 33600000 (pdiv 0x0D, mdiv
                // 0x0260) gives byte 7 = 1, byte 8 = 0x30 and byte 9 = 0x03 | 0x34 | 0 = 0x37.
                command[7] = (byte)((mdiv >> 9) & 0x3);                 // (PLL_MDIV >> 9) & 0x03;
                command[8] = (byte)(mdiv >> 1);                              // PLL_MDIV >> 1;
                command[9] = (byte)((0x3) | (pdiv << 2) | ((mdiv & 0x1) << 7)); // (PLL_PDIV << 2) | ( ( PLL_MDIV & 0x1 ) << 7 ) | 0x3; 
                command[10] = 0xA0;

            }

            // Both branches share this send and the CONFIRM_SETUP_GSP3_CHIP check.
            if (!SendPacket(CommandCode.SETUP_GSP3_CHIP, command))
            {
                return false;
            }

            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SETUP_GSP3_CHIP)
            {
                return false;
            }

            return true;
        }

        //================================================================================
        //! @brief Setup the GSP3LT chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSP3_CHIP = word targetRFChip, byte ldoVoltage, byte xbufOutput,
        //                                  byte gaininfo0, byte programPLL_PDIV, byte programPLL_MDIV,
        //                                  byte programPLL_NDIV, byte programCTRLFLAGS, byte unknown }
        //      Recv:   { CONFIRM_SETUP_GSP3_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSP3LTChip(uint targetRFChip, uint rfChipInputFrequency)
        {
            // Accepts RF chip 1 only and sends under the SETUP_GSP3_CHIP code. Its payload layout
            // and frequency table match the non-GRF3W branch of SetupGSP3Chip.
            byte[] command = new byte[11];

            if (targetRFChip == 1)      // 26 MHz
            {
                byte pdiv;
                uint mdiv;

                uint frequency = (uint)rfChipInputFrequency;

                // Open's GSP3LT branch can yield seven frequencies, and each has an entry here.
                switch (frequency)
                {
                    case 13000000:
                        pdiv = 0x09;
                        mdiv = 0x0440;
                        break;

                    case 16369000:
                        pdiv = 0x01;
                        mdiv = 0x0060;
                        break;
                    
                    case 16800000:
                        pdiv = 0x0d;
                        mdiv = 0x04c0;
                        break;
                    
                    case 19200000:
                        pdiv = 0x0d;
                        mdiv = 0x0428;
                        break;

                    case 24553500:
                        pdiv = 0x01;
                        mdiv = 0x0040;
                        break;

                    case 26000000:
                        pdiv = 0x09;
                        mdiv = 0x0220;
                        break;

                    case 33600000:
                        pdiv = 0x0d;
                        mdiv = 0x0260;
                        break;

                    default:
                        return false;
                }

                ushort ldoVoltage = 0x0500;

                PackWord(ldoVoltage, command, 0);
                command[2] = 8;                                                                    // x_buf_output
                command[3] = 3;                                                                    // gaininfo0
                command[4] = 0xCF;
                command[5] = 0x10;
                command[6] = 0x38;
                command[7] = (byte)((mdiv >> 9) & 0x3);                 // (PLL_MDIV >> 9) & 0x03;
                command[8] = (byte)(mdiv >> 1);                              // PLL_MDIV >> 1;
                command[9] = (byte)((0x3) | (pdiv << 2) | ((mdiv & 0x1) << 7)); // (PLL_PDIV << 2) | ( ( PLL_MDIV & 0x1 ) << 7 ) | 0x3; 
                command[10] = 0xA0;

                if (!SendPacket(CommandCode.SETUP_GSP3_CHIP, command))
                {
                    return false;
                }

                byte[] buffer;
                int length;
                if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SETUP_GSP3_CHIP)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        //================================================================================
        //! @brief Setup the GSP3BT chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSP3_CHIP = word targetRFChip, byte ldoVoltage, byte xbufOutput,
        //                                  byte gaininfo0, byte programPLL_PDIV, byte programPLL_MDIV,
        //                                  byte programPLL_NDIV, byte programCTRLFLAGS, byte unknown }
        //      Recv:   { CONFIRM_SETUP_GSP3_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSP3BTChip(uint targetRFChip, uint rfChipInputFrequency)
        {
            // Accepts RF chip 2 only and also sends under SETUP_GSP3_CHIP. The ten frequencies
            // here are exactly the ten that Open's GSP3BT index can select.
            byte[] command = new byte[11];

            if (targetRFChip == 2)      // 26 MHz
            {
                byte pdiv;
                uint mdiv;

                uint frequency = (uint)rfChipInputFrequency;

                switch (frequency)
                {
                    case 13000000:
                        pdiv = 0x09;
                        mdiv = 0x0440;
                        break;

                    case 16369000:
                        pdiv = 0x01;
                        mdiv = 0x0060;
                        break;

                    case 16800000:
                        pdiv = 0x0d;
                        mdiv = 0x04c0;
                        break;

                    case 19200000:
                        pdiv = 0x0d;
                        mdiv = 0x0428;
                        break;

                    case 19800000:
                        pdiv = 0x0b;
                        mdiv = 0x0369;
                        break;

                    case 24553500:
                        pdiv = 0x01;
                        mdiv = 0x0040;
                        break;

                    case 26000000:
                        pdiv = 0x09;
                        mdiv = 0x0220;
                        break;

                    case 33600000:
                        pdiv = 0x0d;
                        mdiv = 0x0260;
                        break;

                    case 38400000:
                        pdiv = 0x0d;
                        mdiv = 0x0214;
                        break;

                    case 39600000:
                        pdiv = 0x16;
                        mdiv = 0x0369;
                        break;

                    default:
                        return false;
                }

                ushort ldoVoltage = 0x0500;

                PackWord(ldoVoltage, command, 0);
                command[2] = 8;                                                                    // x_buf_output                                             
                command[3] = 2;                                                                     // gaininfo0
                command[4] = 0xEF;
                command[5] = 0xF0;
                command[6] = 0x30;
                // This layout differs from GSP3LT: byte 7 keeps the high bits 0xF8 set above mdiv
                // bits 10..9, the low bits of byte 9 are 0x2 instead of 0x3, and bytes 2..6 and 10
                // hold other fixed values. For example, 39600000 (pdiv 0x16, mdiv 0x0369) gives
                // byte 7 = 0xF9, byte 8 = 0xB4 and byte 9 = 0x02 | 0x58 | 0x80 = 0xDA.
                command[7] = (byte)(0xF8 | (((mdiv >> 9) & 0x3)));             // (PLL_MDIV >> 9) & 0x03;
                command[8] = (byte)(mdiv >> 1);                              // PLL_MDIV >> 1;
                command[9] = (byte)((0x02) | (pdiv << 2) | ((mdiv & 0x1) << 7)); // (PLL_PDIV << 2) | ( ( PLL_MDIV & 0x1 ) << 7 ) | 0x2; 
                command[10] = 0x40;

                if (!SendPacket(CommandCode.SETUP_GSP3_CHIP, command))
                {
                    return false;
                }

                byte[] buffer;
                int length;
                if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SETUP_GSP3_CHIP)
                {
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        //================================================================================
        //! @brief Setup the GSD4E chip
        //--------------------------------------------------------------------------------
        //
        //      Send:   { SETUP_GSD4E_CHIP = long programPLL_MDIV }
        //      Recv:   { CONFIRM_SETUP_GSD4E_CHIP = byte ack }
        //
        //--------------------------------------------------------------------------------
        private bool SetupGSD4EChip()
        {
            byte[] command = new byte[4];
            // The only payload is the fixed long 38400, packed big-endian as 00 00 96 00.
            PackDword(38400, command, 0);

            if (!SendPacket(CommandCode.SETUP_GSD4E_CHIP, command))
            {
                return false;
            }


            byte[] buffer;
            int length;
            if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_SETUP_GSD4E_CHIP)
            {
                return false;
            }
            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        //                             GPS BOOTLOADER SECTION                     
        //////////////////////////////////////////////////////////////////////////
        //================================================================================
        //! @brief Calculate the checksum
        //--------------------------------------------------------------------------------
        //
        //      data.length >= 1
        //
        //  Definition for checksum:
        //      <sum of all bytes, including header and payload> = 0 (mod 256)
        //
        //--------------------------------------------------------------------------------
        private byte CalculateChecksum( byte[] data )
        {
            // The sum is kept in an int, then negated and masked, so that adding the checksum
            // makes the total a multiple of 256. For example, bytes 0x00, 0x05, 0x02 sum to 7 and
            // give 0xF9, and 7 + 0xF9 = 256. SendPacket computes the same value inline.
            int sum = 0;

            for (int i = 0; i < data.Length; i++)
            {
                sum += data[ i ];
            }

            return (byte)(-sum & 0xFF);
        }

        //================================================================================
        //! @brief Load the burner program ('code' section) into RAM
        //--------------------------------------------------------------------------------

        private bool LoadBurner()
        {
            // Copies GPSRamcode.Burner into target RAM in chunks of up to 1024 bytes and waits for
            // CONFIRM_LOAD_RAM after each one. Each LOAD_RAM payload is a 4-byte big-endian RAM
            // offset followed by the chunk. START_PROGRAM then runs from address 0. For example, a
            // 2500-byte burner goes out at offsets 0, 1024 and 2048 with 1024, 1024 and 452 bytes.
            int burnerSize = GPSRamcode.Burner.Length;

            // Sized for the 4-byte offset plus a full 1024-byte chunk. The whole array is passed
            // to SendPacket, so every LOAD_RAM payload is 1028 bytes long.
            byte[] command = new byte[ 1028 ];
            int remaining = burnerSize;
            int offset = 0;

            while (remaining > 0)
            {
                int bytesToBurn = Math.Min( remaining, GPS.MAX_PACKET_SIZE );

                PackDword((UInt32)offset, command, 0);
                Array.Copy(GPSRamcode.Burner, offset, command, 4, bytesToBurn);

                if (!SendPacket(CommandCode.LOAD_RAM, command))
                    return false;

                byte[] buffer;
                int length;
                if (!ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_LOAD_RAM)
                    return false;

                // The offset in the payload is also the index into the burner array, so RAM
                // mirrors the array layout from 0.
                offset += bytesToBurn;
                remaining -= bytesToBurn;
            }

            // The start address is 0, sent as four zero bytes.
            byte[] param = new byte[4];
            param[0] = 0;
            param[1] = 0;
            param[2] = 0;
            param[3] = 0;

            if (!SendPacket(CommandCode.START_PROGRAM, param))
                return false;

            byte[] recBuffer;
            int recLength;
            // A failed or mismatched reply at any chunk, or at the start, returns false, and Open
            // then reports the burner failure.
            if (!ReceivePacket(out recBuffer, out recLength) || recBuffer[0] != (byte)CommandCode.CONFIRM_START_PROGRAM)
                return false;

            return true;
        }


        //////////////////////////////////////////////////////////////////////////
        //                                PACKET SECTION                          
        //////////////////////////////////////////////////////////////////////////

        private bool SendPacket(CommandCode command)
        {
            // Sends a command with no payload. For example, GET_CHIP_VERSION (44, 0x2C) goes out
            // as 00 01 2C D3: length 1, the code, and a checksum of 256 - 45.
            return SendPacket(command, null, 0, 0);
        }

        private bool SendPacket(CommandCode command, byte[] data)
        {
            // A null array sends a bare command with length 0.
            return SendPacket(command, data, 0, data != null ? data.Length : 0);
        }

        /// <summary>
        /// A frame is a 2-byte big-endian length counting the command byte plus payload, then the
        /// command byte, the payload, and a checksum that brings the sum of all bytes to 0 mod 256.
        /// For example, SET_BAUD_RATE at 115200 is 00 05 00 00 01 C2 00 38, because the bytes
        /// before the checksum sum to 200 and 256 - 200 = 56. The payload must fit the 4096-byte
        /// buffer, so at most 4092 bytes. This method returns true whatever UartWrite does.
        /// </summary>
        private bool SendPacket(CommandCode command, byte[] data, int offset, int length)
        {
            // length + 1 is split into high and low bytes. For example, a 1032-byte payload gives
            // 1033 = 0x0409, sent as 04 09.
            outPacket[0] = (byte)((length + 1) >> 8);
            outPacket[1] = (byte)(length + 1);
            outPacket[2] = (byte)command;
            int sum = outPacket[0] + outPacket[1] + outPacket[2];
            for (int i = 0; i < length; i++)
            {
                outPacket[3 + i] = data[i];
                sum += data[i];
            }
            outPacket[3 + length] = (byte)(-sum & 0xFF);

            // Exactly length + 4 bytes of the shared buffer are written.
            UartWrite(outPacket, length + 4);

            return true;
        }

        /// <summary>
        /// Reads one reply into the shared packet buffer, letting UartRead wait up to timeout (5000
        /// by default). Success needs a positive length, and then buffer is the packet array
        /// itself, with the reply code at index 0. On failure buffer is null; callers never index
        /// it, because the || in their checks stops first.
        /// </summary>
        private bool ReceivePacket(out byte[] buffer, out int length, int timeout = 5000)
        {
            length = UartRead(packet, timeout);
            if( length > 0 )
            {
                // Hands out the shared array, so the next ReceivePacket overwrites this reply.
                buffer = packet;
                return true;
            }

            buffer = null;
            return false;
        }

        /// <summary>
        /// Big-endian, most significant byte first; for example, 0x12345678 becomes 12 34 56 78.
        /// Every long in the protocol uses this order.
        /// </summary>
        private void PackDword(UInt32 dword, byte[] buffer, int index)
        {
            buffer[index] = (byte)(dword >> 24);
            buffer[index + 1] = (byte)(dword >> 16);
            buffer[index + 2] = (byte)(dword >> 8);
            buffer[index + 3] = (byte)dword;
        }

        /// <summary>
        /// Big-endian; for example, the LDO word 0x0500 becomes 05 00.
        /// </summary>
        private void PackWord(UInt16 word, byte[] buffer, int index)
        {
            buffer[index] = (byte)(word >> 8);
            buffer[index + 1] = (byte)(word);
        }

        private UInt32 UnpackDword(byte[] buffer, int index)
        {
            // Reads the four bytes back in big-endian order. The shifts run in int, and the cast
            // to UInt32 keeps the bit pattern even when the top byte is 0x80 or more.
            return (UInt32)((buffer[index] << 24) | (buffer[index + 1] << 16) | (buffer[index + 2] << 8) | (buffer[index + 3]));
        }

        private ushort UnpackWord(byte[] buffer, int index)
        {
            // For example, bytes 0x30, 0x00 give 0x3000.
            return (ushort)((buffer[index] << 8) | (buffer[index + 1]));
        }

        /// <summary>
        /// Turns each byte into the char with the same code, stopping at a zero byte or the end of
        /// the buffer. The terminator is not consumed, so callers add 1 to the length to move past
        /// it. A zero byte at the start gives an empty string.
        /// </summary>
        private string UnpackString(byte[] buffer, int index)
        {
            StringBuilder builder = new StringBuilder();
            while (index < buffer.Length && buffer[index] != 0)
            {
                builder.Append((char)buffer[index++]);
            }
            return builder.ToString();
        }

        
    }   //< GPS
}   //< Tordarix
