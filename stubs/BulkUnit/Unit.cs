// Stand-in for a bulk USB radar-detector unit (the models of Tordarix/BulkUSBLibrary/Devices),
// which cannot be had here. It is the device end of WinUsbStream: Provider lists one unit and
// Unit answers, as its IWinUsbTransport, the Passport packet protocol that PassportStream and
// the loaders speak. It keeps its main flash, EEPROM (preferences), serial flash, location flash,
// antenna processor and Bluetooth chips in memory for as long as the process runs; its serial
// number and versions are read from that memory.
//
// Plugged in with TORDARIX_WINUSB_PROVIDER=<path of BulkUnit.dll> (WinUsbStream.PluggedProvider);
// the unit is TORDARIX_BULK_UNIT="<model> [<serial>]": <model> a class name of Devices/, the serial
// 8 characters starting with the model's prefix (by default the prefix and 000001). Unset, no
// unit is found.
//
// Control requests: 0xC1/1 -> an 8-byte challenge; 0x41/2 the answer: the challenge enciphered
//   (XTEA, 35 rounds, as two little-endian words) with the serial number as UTF-16 for key. A
//   wrong answer stalls; a right one unlocks, with the session key {E3, E2} (En = the challenge
//   enciphered n times). 0xC1/3 -> 1 when unlocked. 0x41/4 locks.
// Packets (out pipe 0x01, in pipe 0x81): [SOH 01 | DLE 10][length hi][length lo][payload][CRC hi]
//   [CRC lo], CRC-16/CCITT-FALSE over the payload as sent. An SOH payload is XTEA-enciphered with
//   the session key in 8-byte blocks (zero-padded). While locked, packets get a DLE NAK. The payload is
//   a command byte and little-endian arguments; every command gets one reply [ACK 06 | NAK 15]
//   [data], sent the way the command came. A packet with a bad CRC gets no reply.
// Bootloader: 01 write <addr><len><data> (RAM at 0x20000000), 02 read <addr><len> (RAM, else the
//   main flash, or with PASSTHROUGH the antenna processor), 03 jump <addr>, 04 leave the ramcode,
//   05 <processor> -> <major><minor><build><flags> of BOOT (main flash 0x200: two halfwords),
//   MAIN (the two words the word at 0x4020 points to), MASTER_VERSION (EEPROM words 8 and 12),
//   AUDIO_FLASH and XFLASH (the first two words of that flash).
//   A jump runs the ramcode written there. This unit's ramcode images are the name of an
//   M5_RamcodeModule followed by a 0 byte (Ramcode()); only the modules of its model run. The
//   commands below are refused (NAK) unless a module that serves them runs.
// FLASH, ENG_FLASH (main flash) and PASSTHROUGH (antenna flash): 10 erase page <addr>,
//   11 write <addr><len><data>, 12 read <addr><len>, 13 -> flash1 start, end, page size, flash2
//   start, end, page size (0 = none); FLASH: 14 EEPROM mode <0|1>, 15/16/17 EEPROM write
//   <offset><byte|halfword|word>, 18/19/1A EEPROM read <offset>, all only in EEPROM mode;
//   1B init preferences -> 01 (fills unwritten settings from the preference table).
// AUDIO_FLASH, XFLASH and PASSTHROUGH (antenna external flash), serial flash: 20 -> sector,
//   block, page size, page count, maker; 21 erase sector <addr>, 22 erase block <addr>, 23 erase
//   chip, 24 read <addr><len>, 25 write <addr><len><data>.
// GPS_FLASH (location flash): 30 -> halfwords user start, count, user backup start, count,
//   database start, count, log start, count, sectors, 0, then the sector size word (sector
//   numbers); 31 erase sector <addr>, 32 erase chip, 33 read <addr><len>, 34 write
//   <addr><len><data>; 31, 32 and 34 answer ACK FLASH_READY (01).
// UART passthrough to the chip behind BLUETOOTH (Chips.cs: CSR Bluetooth, BCSP packets) or GPS
//   (silent): 40 read <timeout> -> <count><bytes>, one piece of what the chip sent; 41 write
//   <count><bytes>; 42 baud rate <rate>; 43 mode <mode>. With BLUETOOTH_LE, libbulkusb's uart_*
//   calls (libbulkusb.c) reach the BLE chip instead.
// Flash: erased bytes read 0xFF and a write only clears bits until the sector is erased.
// Preferences: EEPROM word 0 is not 0xFFFFFFFF once they are written; word 0x14 counts and word
//   0x18 points at the preference table in the main flash's data area (0x10000000: 12-byte
//   records type, default, supported-setting bits); the values are the words from 0x24 on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Tordarix.BulkUSBLibrary;
using RECORD_TYPE = Tordarix.DetectorTools.Resources.CEnumerator.RECORD_TYPE;

namespace BulkUnit
{
    /// <summary>The WinUSB device list with the configured unit on the units' interface class.</summary>
    public class Provider : IWinUsbProvider
    {
        public const string UNIT_VARIABLE = "TORDARIX_BULK_UNIT";
        public readonly Unit Unit;

        public Provider()
        {
            string config = Environment.GetEnvironmentVariable(UNIT_VARIABLE);
            if (!string.IsNullOrEmpty(config))
                Unit = new Unit(config);
        }

        public string[] FindDevices(Guid interfaceGuid)
        {
            return Unit != null && interfaceGuid == IBulkUSBDevice.DeviceInterfaceGuid ? new[] { Unit.DevicePath } : new string[0];
        }

        public IWinUsbTransport Open(string devicePath)
        {
            if (Unit == null || devicePath != Unit.DevicePath)
                throw new IOException("No such device: " + devicePath);
            Unit.Open();
            return Unit;
        }
    }

    /// <summary>Flash memory, kept by sector: erased bytes read 0xFF, writes only clear bits.</summary>
    public class Flash
    {
        public readonly int SectorSize;
        public readonly long Size;
        readonly Dictionary<long, byte[]> sectors = new Dictionary<long, byte[]>();

        public Flash(int sectorSize, long size) { SectorSize = sectorSize; Size = size; }

        public bool Holds(long address, int length) { return address >= 0 && length >= 0 && address + length <= Size; }

        public byte[] Read(long address, int length)
        {
            byte[] data = new byte[length];
            for (int i = 0; i < length; i++)
            {
                byte[] sector;
                data[i] = sectors.TryGetValue((address + i) / SectorSize, out sector) ? sector[(address + i) % SectorSize] : (byte)0xFF;
            }
            return data;
        }

        public void Write(long address, byte[] data, int offset, int length)
        {
            for (int i = 0; i < length; i++)
            {
                long at = address + i;
                byte[] sector;
                if (!sectors.TryGetValue(at / SectorSize, out sector))
                    sectors[at / SectorSize] = sector = Enumerable.Repeat((byte)0xFF, SectorSize).ToArray();
                sector[at % SectorSize] &= data[offset + i];
            }
        }

        public void Write(long address, byte[] data) { Write(address, data, 0, data.Length); }
        public void Erase(long address, long length) { for (long s = address / SectorSize; s * SectorSize < address + length; s++) sectors.Remove(s); }
        public void EraseAll() { sectors.Clear(); }
        public uint Word(long address) { return BitConverter.ToUInt32(Read(address, 4), 0); }
    }

    /// <summary>The unit: its memory, the unlock and the packet commands.</summary>
    public class Unit : IWinUsbTransport
    {
        const byte SOH = 0x01, DLE = 0x10, ACK = 0x06, NAK = 0x15, FLASH_READY = 1;
        const int RAM = 0x20000000, MAIN_START = 0x4000, MAIN_END = 0x40000, MAIN_PAGE = 0x800;
        const int ANT_START = 0x1000, ANT_END = 0xF000, ANT_PAGE = 0x200;
        const int PREF_TABLE = 0x10000000, PSECTOR = 0x10000;
        // Location flash sectors: user, user backup, database, log (database at 0x1F80000, backup at 0xFC0000).
        static readonly ushort[] Locations = { 0, 2, 0xFC, 2, 0x1F8, 8, 0x100, 4, 0x200 };

        static readonly string[][] Models =
        {
            new[] { "ESC_iX", "83", "FLASH AUDIO_FLASH BLUETOOTH_LE PASSTHROUGH GPS_FLASH" },
            new[] { "PassportMaxIntl", "69", "FLASH AUDIO_FLASH GPS GPS_FLASH PASSTHROUGH ENG_FLASH" },
            new[] { "Passport", "68", "FLASH AUDIO_FLASH BLUETOOTH PASSTHROUGH" },
            new[] { "Passport360", "78", "FLASH AUDIO_FLASH BLUETOOTH PASSTHROUGH GPS_FLASH" },
            new[] { "Max360BLE", "85", "FLASH AUDIO_FLASH BLUETOOTH_LE PASSTHROUGH GPS_FLASH" },
            new[] { "Passport9500ix_LC_bl", "74", "FLASH AUDIO_FLASH PASSTHROUGH" },
            new[] { "PassportIX", "72", "FLASH AUDIO_FLASH ENG_FLASH GPS GPS_FLASH PASSTHROUGH" },
            new[] { "PassportMax", "58", "FLASH AUDIO_FLASH GPS GPS_FLASH PASSTHROUGH ENG_FLASH" },
            new[] { "PassportMaxBT", "67", "FLASH AUDIO_FLASH GPS GPS_FLASH PASSTHROUGH BLUETOOTH ENG_FLASH" },
            new[] { "SmartCordDW2", "70", "FLASH XFLASH BLUETOOTH" },
            new[] { "SmartCordDW2_CI", "71", "FLASH BLUETOOTH" },
            new[] { "SmartCordLive2", "69", "FLASH XFLASH BLUETOOTH" },
        };

        // Preference table: type, default, supported-setting bits (the preferences of the program's settings page).
        static readonly uint[] Preferences =
        {
            (uint)PreferenceType.Sensitivity, 0, 0x23, (uint)PreferenceType.Brightness, 4, 0x1F,
            (uint)PreferenceType.VoiceAlertMode, 0, 0x07, (uint)PreferenceType.MeterMode, 1, 0x0F,
            (uint)PreferenceType.AutoMute, 1, 0x03, (uint)PreferenceType.AlertToneMode, 0, 0x07,
            (uint)PreferenceType.Sound, 1, 0x03, (uint)PreferenceType.AutoMuteSilentMode, 0, 0x03,
            (uint)PreferenceType.AutoPower, 0, 0x3F, (uint)PreferenceType.Units, 0, 0x03,
            (uint)PreferenceType.GPS, 1, 0x03, (uint)PreferenceType.Language, 0, 0x03,
            (uint)PreferenceType.BandEnables, 0x24D, 0x25D, (uint)PreferenceType.MarkerEnables, 0x6C2, 0xFFF,
        };

        public readonly string Model, Serial, DevicePath;
        public readonly HashSet<M5_RamcodeModule> Modules;
        // Memory of the unit.
        public readonly Flash MainFlash = new Flash(MAIN_PAGE, PREF_TABLE + 0x10000), AntennaFlash = new Flash(ANT_PAGE, 0x10000);
        public readonly Flash AudioFlash = new Flash(0x1000, 0x200000), XFlash = new Flash(0x1000, 0x200000), AntennaXFlash = new Flash(0x1000, 0x200000);
        public readonly Flash LocationFlash = new Flash(PSECTOR, (long)Locations[8] * PSECTOR);
        public readonly byte[] Eeprom = Enumerable.Repeat((byte)0xFF, 0x400).ToArray();
        public readonly CsrChip Bluetooth;
        public readonly BleChip BluetoothLE;
        readonly byte[] m_ram = new byte[0x10000];

        // Session.
        readonly Queue<byte[]> m_replies = new Queue<byte[]>();
        readonly Random m_random = new Random();
        uint[] m_challenge, m_key;
        M5_RamcodeModule? m_module;
        bool m_eepromMode;

        public Unit(string config)
        {
            string[] parts = config.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] model = Models.FirstOrDefault(m => m[0] == parts[0]);
            if (model == null)
                throw new ArgumentException("Unknown bulk unit model " + parts[0] + "; known: " + string.Join(", ", Models.Select(m => m[0])));
            Model = model[0];
            Modules = new HashSet<M5_RamcodeModule>(model[2].Split(' ').Select(m => (M5_RamcodeModule)Enum.Parse(typeof(M5_RamcodeModule), m)));
            string serial = parts.Length > 1 ? parts[1] : model[1] + "000001";
            if (serial.Length != 8)
                throw new ArgumentException("A bulk unit's serial number has 8 characters: " + serial);
            DevicePath = string.Format(@"\\?\USB#VID_22E3&PID_{0:X4}#{1}#{2:B}", 0x0100 + Array.IndexOf(Models, model), serial, IBulkUSBDevice.DeviceInterfaceGuid).ToUpperInvariant();

            // Boot block: boot version 2.3 and the serial number (UTF-16); main program 1.30.
            MainFlash.Write(0x200, Words16(2, 3));
            MainFlash.Write(0x1E0, Encoding.Unicode.GetBytes(serial));
            MainFlash.Write(0x4020, BitConverter.GetBytes(0x4100));
            MainFlash.Write(0x4100, Words(1, 30));
            MainFlash.Write(PREF_TABLE, Preferences.SelectMany(BitConverter.GetBytes).ToArray());
            InitPreferences();
            PutWord(8, 1); PutWord(12, 0);                                 // master version 1.0
            AudioFlash.Write(0, Words(1, 2));
            XFlash.Write(0, Words(1, 0));
            // Antenna processor: boot 1.4, program 2.10 (by pointer), receiver 1.1, receiver boot 1.0, external 1.3.
            AntennaFlash.Write(0x200, Words16(1, 4));
            AntennaFlash.Write(0x1820, BitConverter.GetBytes(0x1900));
            AntennaFlash.Write(0x1900, Words(2, 10));
            AntennaFlash.Write(0xEE84, new byte[] { 0, 1, 0, 1 });
            AntennaFlash.Write(0xF000, new byte[] { 0, 1, 0, 0 });
            AntennaXFlash.Write(0x180000, new byte[] { 0, 1, 0, 3 });
            // User locations the driver marked: a red light camera, two speed cameras, a speed trap and an other.
            RECORD_TYPE[] kinds = { RECORD_TYPE.SPEED_CAM_RED, RECORD_TYPE.SPEED_CAM_FIXED, RECORD_TYPE.SPEED_TRAP, RECORD_TYPE.SPEED_CAM_FIXED, RECORD_TYPE.BAD_ROAD };
            for (int i = 0; i < kinds.Length; i++)
                LocationFlash.Write(8 * i, UserLocation(kinds[i], i), 0, 8);
            Serial = SerialNumber;
            Bluetooth = new CsrChip(serial);
            BluetoothLE = new BleChip(serial);
            LibBulkUsb.Attach(this);
        }

        /// <summary>This unit's ramcode image of a module.</summary>
        public static byte[] Ramcode(M5_RamcodeModule module) { return Encoding.ASCII.GetBytes(module + "\0"); }

        /// <summary>
        /// A user location as the location flash keeps it: the place (six bytes), the kind and the
        /// low byte of their sum; the sum is stored XOR 0xBA, and bytes 6, 5 and 2 XOR a key that
        /// starts as the sum (high) and 0x55 (low) and takes four steps before each byte.
        /// </summary>
        static byte[] UserLocation(RECORD_TYPE kind, int place)
        {
            byte[] record = { (byte)place, 0x22, 0x33, 0x44, 0x55, 0x66, (byte)kind, 0 };
            for (int i = 0; i < 7; i++)
                record[7] += record[i];
            int key = record[7] << 8 | 0x55;
            foreach (int i in new[] { 6, 5, 2 })
            {
                for (int step = 0; step < 4; step++)
                {
                    bool carry = ((key >> 8 << 3 ^ key >> 8) & 0x80) != 0;
                    key = (key + 1) & 0xFFFF | (carry ? 1 : 0);
                }
                record[i] ^= (byte)key;
            }
            record[7] ^= 0xBA;
            return record;
        }

        static byte[] Words(params uint[] words) { return words.SelectMany(BitConverter.GetBytes).ToArray(); }
        static byte[] Words16(ushort major, ushort minor) { return Words(major | (uint)minor << 16); }
        uint EepromWord(int offset) { return BitConverter.ToUInt32(Eeprom, offset); }
        void PutWord(int offset, uint value) { BitConverter.GetBytes(value).CopyTo(Eeprom, offset); }

        /// <summary>Unwritten settings take the table's defaults; count and pointer name the table.</summary>
        void InitPreferences()
        {
            int count = Preferences.Length / 3;
            if (EepromWord(0) == 0xFFFFFFFF)
                for (int i = 0; i < count; i++)
                    PutWord(0x24 + 4 * i, MainFlash.Word(PREF_TABLE + 12 * i + 4));
            PutWord(0, 1);
            PutWord(0x14, (uint)count);
            PutWord(0x18, PREF_TABLE);
        }

        #region IWinUsbTransport

        public byte[] PipeIds { get { return new byte[] { 0x81, 0x01 }; } }

        /// <summary>The USB serial number, from the boot block.</summary>
        public string SerialNumber { get { return Encoding.Unicode.GetString(MainFlash.Read(0x1E0, 16)); } }

        /// <summary>A new session: locked, in the bootloader.</summary>
        public void Open()
        {
            lock (this) { m_key = null; m_module = null; m_eepromMode = false; m_replies.Clear(); }
        }

        public void Dispose() { Open(); }

        public void SetPipeTimeout(byte pipeId, int milliseconds) { }

        public bool ControlTransfer(WinUsbStream.WINUSB_SETUP_PACKET setup, byte[] buffer, uint bufferLength, ref uint lengthTransferred)
        {
            lock (this)
            {
                lengthTransferred = 0;
                if (setup.RequestType == 0xC1 && setup.Request == 1 && bufferLength >= 8)
                {
                    m_challenge = new uint[] { (uint)m_random.Next(), (uint)m_random.Next() };
                    Words(m_challenge).CopyTo(buffer, 0);
                    lengthTransferred = 8;
                }
                else if (setup.RequestType == 0x41 && setup.Request == 2 && bufferLength >= 8 && m_challenge != null)
                {
                    byte[] serial = Encoding.Unicode.GetBytes(SerialNumber);
                    uint[] key = Enumerable.Range(0, 4).Select(i => BitConverter.ToUInt32(serial, 4 * i)).ToArray();
                    uint[] e1 = Xtea.Encrypt(m_challenge, key), e2 = Xtea.Encrypt(e1, key), e3 = Xtea.Encrypt(e2, key);
                    m_challenge = null;
                    if (BitConverter.ToUInt32(buffer, 0) != e1[0] || BitConverter.ToUInt32(buffer, 4) != e1[1])
                        return false;
                    m_key = new[] { e3[0], e3[1], e2[0], e2[1] };
                }
                else if (setup.RequestType == 0xC1 && setup.Request == 3 && bufferLength >= 1)
                {
                    buffer[0] = (byte)(m_key != null ? 1 : 0);
                    lengthTransferred = 1;
                }
                else if (setup.RequestType == 0x41 && setup.Request == 4)
                    Open();
                else
                    return false;
                return true;
            }
        }

        public void Write(byte pipeId, byte[] buffer, int offset, int count)
        {
            lock (this)
            {
                if (count < 5 || (buffer[offset] != SOH && buffer[offset] != DLE))
                    return;
                bool enciphered = buffer[offset] == SOH;
                int length = (buffer[offset + 1] << 8) | buffer[offset + 2];
                if (count < length + 5 || CRC16_Boot.CalculateCRC(buffer, offset + 3, length) != ((buffer[offset + 3 + length] << 8) | buffer[offset + 4 + length]))
                    return;
                byte[] payload = new byte[length];
                Array.Copy(buffer, offset + 3, payload, 0, length);
                if (m_key == null || (enciphered && length % 8 != 0))
                {
                    m_replies.Enqueue(Frame(new[] { NAK }, false));
                    return;
                }
                if (enciphered)
                    payload = Xtea.Blocks(payload, m_key, false);
                m_replies.Enqueue(Frame(payload.Length > 0 ? Command(payload) : new[] { NAK }, enciphered));
            }
        }

        public int Read(byte pipeId, byte[] buffer)
        {
            lock (this)
            {
                if (m_replies.Count == 0)
                    return 0;
                byte[] reply = m_replies.Dequeue();
                reply.CopyTo(buffer, 0);
                return reply.Length;
            }
        }

        #endregion

        byte[] Frame(byte[] reply, bool enciphered)
        {
            if (enciphered)
            {
                Array.Resize(ref reply, (reply.Length + 7) / 8 * 8);
                reply = Xtea.Blocks(reply, m_key, true);
            }
            byte[] frame = new byte[reply.Length + 5];
            frame[0] = enciphered ? SOH : DLE;
            frame[1] = (byte)(reply.Length >> 8);
            frame[2] = (byte)reply.Length;
            reply.CopyTo(frame, 3);
            ushort crc = CRC16_Boot.CalculateCRC(reply);
            frame[3 + reply.Length] = (byte)(crc >> 8);
            frame[4 + reply.Length] = (byte)crc;
            return frame;
        }

        static byte[] Ack(params byte[] data) { return new[] { ACK }.Concat(data).ToArray(); }
        static readonly byte[] Nak = { NAK };

        byte[] Command(byte[] p)
        {
            byte command = p[0];
            Func<int, int> arg = i => 1 + 4 * i + 4 <= p.Length ? BitConverter.ToInt32(p, 1 + 4 * i) : -1;
            int address = arg(0), length = arg(1);
            switch (command)
            {
                case 0x01:
                    if (address < RAM || length < 0 || address - RAM + length > m_ram.Length || 9 + length > p.Length)
                        return Nak;
                    Array.Copy(p, 9, m_ram, address - RAM, length);
                    return Ack();
                case 0x02:
                    if (length < 0 || length > 1024)
                        return Nak;
                    if (address >= RAM && address - RAM + length <= m_ram.Length)
                        return Ack(m_ram.Skip(address - RAM).Take(length).ToArray());
                    Flash memory = m_module == M5_RamcodeModule.PASSTHROUGH ? AntennaFlash : MainFlash;
                    return memory.Holds(address, length) ? Ack(memory.Read(address, length)) : Nak;
                case 0x03: return Jump(address);
                case 0x04: m_module = null; return Ack();
                case 0x05: return p.Length > 1 ? Version((BulkUSBProcessors)p[1]) : Nak;
            }
            if (m_module == null)
                return Nak;
            M5_RamcodeModule module = m_module.Value;
            bool antenna = module == M5_RamcodeModule.PASSTHROUGH;
            if (command >= 0x10 && command <= 0x1B && (antenna || module == M5_RamcodeModule.FLASH || module == M5_RamcodeModule.ENG_FLASH))
                return FlashCommand(p, antenna ? AntennaFlash : MainFlash, antenna ? new[] { ANT_START, ANT_END, ANT_PAGE } : new[] { MAIN_START, MAIN_END, MAIN_PAGE }, !antenna);
            if (command >= 0x20 && command <= 0x25 && (antenna || module == M5_RamcodeModule.AUDIO_FLASH || module == M5_RamcodeModule.XFLASH))
                return SerialFlashCommand(p, antenna ? AntennaXFlash : module == M5_RamcodeModule.XFLASH ? XFlash : AudioFlash);
            if (command >= 0x30 && command <= 0x34 && module == M5_RamcodeModule.GPS_FLASH)
                return LocationCommand(p);
            if (command >= 0x40 && command <= 0x43 && (module == M5_RamcodeModule.BLUETOOTH || module == M5_RamcodeModule.GPS))
                return UartCommand(p, module == M5_RamcodeModule.BLUETOOTH ? Bluetooth : null);
            return Nak;
        }

        /// <summary>Runs the ramcode image at the address: one of this unit's modules, by name.</summary>
        byte[] Jump(int address)
        {
            if (address < RAM || address - RAM >= m_ram.Length)
                return Nak;
            int start = address - RAM, end = Array.IndexOf(m_ram, (byte)0, start);
            string name = end < 0 ? "" : Encoding.ASCII.GetString(m_ram, start, end - start);
            M5_RamcodeModule module;
            if (!Enum.TryParse(name, out module) || !Modules.Contains(module) || name != module.ToString())
                return Nak;
            m_module = module;
            m_eepromMode = false;
            return Ack();
        }

        byte[] Version(BulkUSBProcessors processor)
        {
            uint major, minor;
            switch (processor)
            {
                case BulkUSBProcessors.BOOT: major = BitConverter.ToUInt16(MainFlash.Read(0x200, 2), 0); minor = BitConverter.ToUInt16(MainFlash.Read(0x202, 2), 0); break;
                case BulkUSBProcessors.MAIN:
                    uint pointer = MainFlash.Word(0x4020);
                    if (pointer >= MAIN_END - 8)
                        return Nak;
                    major = MainFlash.Word(pointer); minor = MainFlash.Word(pointer + 4);
                    break;
                case BulkUSBProcessors.MASTER_VERSION: major = EepromWord(8); minor = EepromWord(12); break;
                case BulkUSBProcessors.AUDIO_FLASH:
                case BulkUSBProcessors.XFLASH:
                    M5_RamcodeModule module = processor == BulkUSBProcessors.XFLASH ? M5_RamcodeModule.XFLASH : M5_RamcodeModule.AUDIO_FLASH;
                    if (!Modules.Contains(module))
                        return Nak;
                    Flash flash = module == M5_RamcodeModule.XFLASH ? XFlash : AudioFlash;
                    major = flash.Word(0); minor = flash.Word(4);
                    break;
                default: return Nak;
            }
            // Unwritten memory reads as version 0.0.
            if (major == 0xFFFFFFFF || minor == 0xFFFFFFFF)
                major = minor = 0;
            return Ack(Words(major, minor, 0, 0));
        }

        byte[] FlashCommand(byte[] p, Flash flash, int[] geometry, bool eeprom)
        {
            int address = p.Length >= 5 ? BitConverter.ToInt32(p, 1) : -1, length = p.Length >= 9 ? BitConverter.ToInt32(p, 5) : -1;
            switch (p[0])
            {
                case 0x10:
                    if (address < geometry[0] || address >= geometry[1])
                        return Nak;
                    flash.Erase(address / geometry[2] * geometry[2], geometry[2]);
                    return Ack();
                case 0x11:
                    if (!flash.Holds(address, length) || 9 + length > p.Length)
                        return Nak;
                    flash.Write(address, p, 9, length);
                    return Ack();
                case 0x12: return length <= 1024 && flash.Holds(address, length) ? Ack(flash.Read(address, length)) : Nak;
                case 0x13: return Ack(Words((uint)geometry[0], (uint)geometry[1], (uint)geometry[2], 0, 0, 0));
            }
            if (!eeprom)
                return Nak;
            if (p[0] == 0x14)
            {
                m_eepromMode = p.Length > 1 && p[1] != 0;
                return Ack();
            }
            if (p[0] == 0x1B)
            {
                InitPreferences();
                return Ack(1);
            }
            int size = new[] { 1, 2, 4 }[(p[0] - 0x15) % 3];
            if (!m_eepromMode || address < 0 || address + size > Eeprom.Length)
                return Nak;
            if (p[0] <= 0x17)
            {
                if (5 + size > p.Length)
                    return Nak;
                Array.Copy(p, 5, Eeprom, address, size);
                return Ack();
            }
            return Ack(Eeprom.Skip(address).Take(size).ToArray());
        }

        byte[] SerialFlashCommand(byte[] p, Flash flash)
        {
            int address = p.Length >= 5 ? BitConverter.ToInt32(p, 1) : -1, length = p.Length >= 9 ? BitConverter.ToInt32(p, 5) : -1;
            switch (p[0])
            {
                case 0x20: return Ack(Words((uint)flash.SectorSize, 0x10000, 0x100, (uint)(flash.Size / 0x100)).Concat(new byte[] { 0xEF }).ToArray());
                case 0x21:
                case 0x22:
                    int size = p[0] == 0x21 ? flash.SectorSize : 0x10000;
                    if (!flash.Holds(address, 1))
                        return Nak;
                    flash.Erase(address / size * size, size);
                    return Ack();
                case 0x23: flash.EraseAll(); return Ack();
                case 0x24: return length <= 1024 && flash.Holds(address, length) ? Ack(flash.Read(address, length)) : Nak;
                case 0x25:
                    if (!flash.Holds(address, length) || 9 + length > p.Length)
                        return Nak;
                    flash.Write(address, p, 9, length);
                    return Ack();
            }
            return Nak;
        }

        byte[] LocationCommand(byte[] p)
        {
            int address = p.Length >= 5 ? BitConverter.ToInt32(p, 1) : -1, length = p.Length >= 9 ? BitConverter.ToInt32(p, 5) : -1;
            byte[] ready = Ack(FLASH_READY), failed = { NAK, 5 };
            switch (p[0])
            {
                case 0x30: return Ack(Locations.SelectMany(BitConverter.GetBytes).Concat(new byte[2]).Concat(BitConverter.GetBytes(PSECTOR)).ToArray());
                case 0x31:
                    if (!LocationFlash.Holds(address, 1))
                        return failed;
                    LocationFlash.Erase(address / PSECTOR * PSECTOR, PSECTOR);
                    return ready;
                case 0x32: LocationFlash.EraseAll(); return ready;
                case 0x33: return length <= 1024 && LocationFlash.Holds(address, length) ? Ack(LocationFlash.Read(address, length)) : Nak;
                case 0x34:
                    if (!LocationFlash.Holds(address, length) || 9 + length > p.Length)
                        return failed;
                    LocationFlash.Write(address, p, 9, length);
                    return ready;
            }
            return Nak;
        }

        byte[] UartCommand(byte[] p, UartChip chip)
        {
            switch (p[0])
            {
                case 0x40:
                    byte[] piece = chip == null ? new byte[0] : chip.Take(1024);
                    return Ack(BitConverter.GetBytes(piece.Length).Concat(piece).ToArray());
                case 0x41:
                    int length = BitConverter.ToInt32(p, 1);
                    if (length < 0 || 5 + length > p.Length)
                        return Nak;
                    if (chip != null)
                        chip.Receive(p.Skip(5).Take(length).ToArray());
                    return Ack();
                default: return Ack();      // baud rate and mode
            }
        }

        /// <summary>libbulkusb's UART calls: they reach the BLE chip while BLUETOOTH_LE runs.</summary>
        internal bool UartLE(Action<BleChip> call)
        {
            lock (this)
            {
                if (m_module != M5_RamcodeModule.BLUETOOTH_LE)
                    return false;
                call(BluetoothLE);
                return true;
            }
        }
    }

    /// <summary>XTEA with 35 rounds on little-endian word pairs.</summary>
    static class Xtea
    {
        const uint DELTA = 0x9E3779B9;
        const int ROUNDS = 35;

        public static uint[] Encrypt(uint[] v, uint[] key)
        {
            uint v0 = v[0], v1 = v[1], sum = 0;
            for (int i = 0; i < ROUNDS; i++)
            {
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
                sum += DELTA;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
            }
            return new[] { v0, v1 };
        }

        static uint[] Decrypt(uint[] v, uint[] key)
        {
            uint v0 = v[0], v1 = v[1], sum = unchecked(DELTA * ROUNDS);
            for (int i = 0; i < ROUNDS; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
                sum -= DELTA;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
            }
            return new[] { v0, v1 };
        }

        /// <summary>Enciphers or deciphers whole 8-byte blocks.</summary>
        public static byte[] Blocks(byte[] data, uint[] key, bool encrypt)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i + 8 <= data.Length; i += 8)
            {
                uint[] v = { BitConverter.ToUInt32(data, i), BitConverter.ToUInt32(data, i + 4) };
                v = encrypt ? Encrypt(v, key) : Decrypt(v, key);
                BitConverter.GetBytes(v[0]).CopyTo(result, i);
                BitConverter.GetBytes(v[1]).CopyTo(result, i + 4);
            }
            return result;
        }
    }
}
